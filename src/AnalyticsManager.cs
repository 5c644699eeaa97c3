/*
 * Sends named custom events to Unity Analytics for level progress and for purchases made with or
 * without watching ads. Most event names are built with string.Format from a WorldType value, so
 * each world gets its own event family. For a world W, the names are "W Start", "W Level
 * Completed" and so on. Extra values such as level, tries or car code go in a string-to-object
 * dictionary attached to the event.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class AnalyticsManager {

	public static void WorldStart (WorldType world, int level) {
        Dictionary<string, object> data = new Dictionary<string, object>();
        // The level arrives already one-based from Player.FinishLevel; WorldStart logs whatever
        // number its caller passes.
        data.Add("Level", level);
        Analytics.CustomEvent(string.Format("{0} Start", world), data);
	}

    public static void LevelCompleted (WorldType world, int level, int tries) {
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("Level", level);
        data.Add("Tries", tries);
        // Tries comes from the world's per-level try counter, which BreakLevel increments on each
        // failed attempt.
        Analytics.CustomEvent(string.Format("{0} Level Completed", world), data);
    }

    /// <summary>
    /// The Ads and NoAds pairs of methods send separate events, so the same unlock can be counted
    /// by how it was obtained.
    /// </summary>
    public static void WorldAds (WorldType world) {
        Analytics.CustomEvent(string.Format("{0} World Ads", world));
    }

    public static void WorldNoAds (WorldType world) {
        Analytics.CustomEvent(string.Format("{0} World No Ads", world));
    }

    public static void CarAds (WorldType world, string car) {
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("Car", car);
        Analytics.CustomEvent(string.Format("{0} Car Ads", world), data);
    }

    public static void CarNoAds (WorldType world, string car) {
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("Car", car);
        Analytics.CustomEvent(string.Format("{0} Car No Ads", world), data);
    }

    /// <summary>
    /// Course and skip events without a world are global counters. The world-specific variants are
    /// DrivingCourse and SkipLevel below.
    /// </summary>
    public static void DrivingCourseAds () {
        Analytics.CustomEvent("Driving Course Ads");
    }

    public static void DrivingCourseNoAds () {
        Analytics.CustomEvent("Driving Course No Ads");
    }

    public static void DrivingCourse (WorldType world) {
        Analytics.CustomEvent(string.Format("{0} Driving Course", world));
    }

    public static void SkipLevelAds () {
        Analytics.CustomEvent("Skip Level Ads");
    }

    public static void SkipLevelNoAds () {
        Analytics.CustomEvent("Skip Level No Ads");
    }

    public static void SkipLevel (WorldType world) {
        Analytics.CustomEvent(string.Format("{0} Skip Level", world));
    }

    public static void NoAds () {
        // string.Format with no arguments returns the literal text unchanged.
        Analytics.CustomEvent(string.Format("No Ads"));
    }

}
