/*
 * Picks a video ad source and reports the outcome through a stored callback. Unity Ads placements
 * "video" and "rewardedVideo" are tried first, and ChartboostManager is the fallback when they are
 * not ready. Each show call first stores its callback in a static field. The chosen path then
 * invokes that callback when playback ends. Only one pending callback of each kind is held, so a
 * second call replaces the first's callback.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;

public class AdsManager {

    static UnityAction videoResultCallback;
    static UnityAction<bool> videoRevardedResultCallback;

    public static bool IsVideoAvailable () {
        return IsUnityVideoAvailable() || IsChartboostVideoAvailable();
    }

    public static bool IsVideoRewardedAvailable () {
        return IsUnityVideoRewardedAvailable() || IsChartboostVideoRewardedAvailable();
    }

    /// <summary>
    /// If neither source is ready, the callback is kept but nothing is shown, so it is not invoked
    /// by this call.
    /// </summary>
    public static void ShowVideo (UnityAction callback) {
        videoResultCallback = callback;
        if (IsUnityVideoAvailable()) {
            ShowUnityVideo();
        }
        else if (IsChartboostVideoAvailable()) {
            ShowChartboostVideo();
        }
    }

    public static void ShowVideoRewarded (UnityAction<bool> callback) {
        videoRevardedResultCallback = callback;
        if (IsUnityVideoRewardedAvailable()) {
            ShowUnityVideoRewarded();
        }
        else if (IsChartboostVideoRewardedAvailable()) {
            ShowChartboostVideoRewarded();
        }
    }

    static bool IsUnityVideoAvailable () {
        return Advertisement.IsReady("video");
    }

    static bool IsUnityVideoRewardedAvailable () {
        return Advertisement.IsReady("rewardedVideo");
    }

    static bool IsChartboostVideoAvailable () {
        return ChartboostManager.IsVideo ();
    }

    static bool IsChartboostVideoRewardedAvailable () {
        return ChartboostManager.IsRewardedVideo ();
    }

    static void ShowUnityVideo () {
        ShowOptions options = new ShowOptions();
        // The lambda reads the static field when the ad ends, not when it starts. It ignores the
        // result, so skipped, failed and finished ads all run the same callback.
        options.resultCallback += (result) => { videoResultCallback (); };
        Advertisement.Show("video", options);
    }

    static void ShowUnityVideoRewarded () {
        ShowOptions options = new ShowOptions();
        // Only ShowResult.Finished yields true. Skipped or Failed pass false, so the caller grants
        // a reward only for a full view.
        options.resultCallback += (result) => { videoRevardedResultCallback (result == ShowResult.Finished); };
        Advertisement.Show("rewardedVideo", options);
    }

    static void ShowChartboostVideo () {
        // The stored callback is handed over unwrapped, so ChartboostManager decides when to call
        // it.
        ChartboostManager.ShowVideo (videoResultCallback);
    }

    static void ShowChartboostVideoRewarded () {
        ChartboostManager.ShowRewardedVideo (videoRevardedResultCallback);
    }

}
