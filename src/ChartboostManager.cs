/*
 * Wraps the Chartboost ad SDK in static calls. Init creates a GameObject carrying the SDK
 * component, sets caching and mediation, pre-caches one interstitial and one rewarded video at the
 * default location, and then subscribes the handlers below to the SDK events. Callers check
 * IsVideo or IsRewardedVideo, then call ShowVideo or ShowRewardedVideo with a callback. That
 * callback is kept in a static field and invoked later by the close or complete handler. Only one
 * pending callback of each kind is held, so a new Show call replaces the previous one.
 */
using UnityEngine;
using UnityEngine.Events;
using ChartboostSDK;

public class ChartboostManager
{
	/// <summary>
	/// Read once by Init and passed to setAutoCacheAds, so changing it after Init does not reach
	/// the SDK.
	/// </summary>
	public static bool autocache = true;
	public static bool ageGate;

	/// <summary>
	/// Stored by ShowVideo and invoked with no argument from didCloseInterstitial.
	/// </summary>
	static UnityAction videoAdResultCallback;
	/// <summary>
	/// Stored by ShowRewardedVideo; it receives true from didCompleteRewardedVideo and false from
	/// didCloseRewardedVideo.
	/// </summary>
	static UnityAction<bool> videoRewardedAdResultCallback;

	public static void Init()
	{
		GameObject chartboostManager = new GameObject("Chartboost");
		chartboostManager.AddComponent<Chartboost>();
		Chartboost.setAutoCacheAds(autocache);
		Chartboost.setMediation(CBMediation.AdMob, "1.0");
		Chartboost.cacheInterstitial(CBLocation.Default);
		Chartboost.cacheRewardedVideo(CBLocation.Default);

		Debug.Log("Chartboost is Initialized: " + Chartboost.isInitialized());

		// Every call to Init adds each handler again, so calling Init twice would run every
		// handler twice per event and create a second GameObject.
		SetupDelegates();
	}

	/// <summary>
	/// Each += here has a matching -= in FinishDelegates; keep both lists in step when adding a
	/// handler.
	/// </summary>
	static void SetupDelegates()
	{
		Chartboost.didInitialize += didInitialize;
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial += didDismissInterstitial;
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		Chartboost.didClickInterstitial += didClickInterstitial;
		Chartboost.didCacheInterstitial += didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.willDisplayVideo += willDisplayVideo;
	}

	// Remove all delegates when we no longer need them. Not entirely necessary, but a good habit to get into.
	static void FinishDelegates()
	{
		Chartboost.didInitialize -= didInitialize;
		Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial -= didDismissInterstitial;
		Chartboost.didCloseInterstitial -= didCloseInterstitial;
		Chartboost.didClickInterstitial -= didClickInterstitial;
		Chartboost.didCacheInterstitial -= didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
		Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		Chartboost.willDisplayVideo -= willDisplayVideo;
	}

	/// <summary>
	/// Only stores the callback and requests the interstitial; the callback runs later from
	/// didCloseInterstitial, not here.
	/// </summary>
	public static void ShowVideo(UnityAction callback)
	{
		videoAdResultCallback = callback;

		Chartboost.showInterstitial(CBLocation.Default);
	}

	/// <summary>
	/// When nothing is cached, this requests a new interstitial but still returns false, so a later
	/// check may succeed.
	/// </summary>
	public static bool IsVideo()
	{
		bool isVideo = Chartboost.hasInterstitial(CBLocation.Default);
		if (!isVideo)
		{
			Chartboost.cacheInterstitial(CBLocation.Default);
		}

		return isVideo;
	}

	public static void ShowRewardedVideo(UnityAction<bool> callback)
	{
		videoRewardedAdResultCallback = callback;

		Chartboost.showRewardedVideo(CBLocation.Default);
	}

	/// <summary>
	/// Works like IsVideo: a false result also starts caching a rewarded video for the next check.
	/// </summary>
	public static bool IsRewardedVideo()
	{
		bool isRewardedVideo = Chartboost.hasRewardedVideo(CBLocation.Default);
		if (!isRewardedVideo)
		{
			Chartboost.cacheRewardedVideo(CBLocation.Default);
		}

		return isRewardedVideo;
	}
#region Delegate Functions

	// DidInitialize delegate is used to determine if the SDK initialized its internals properly.
	static void didInitialize(bool status)
	{
		Debug.Log(string.Format("Chartboost didInitialize: {0}", status));
	}

	static void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
	{
		Debug.Log(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
	}

	static void didDismissInterstitial(CBLocation location)
	{
		Debug.Log("didDismissInterstitial: " + location);
	}

	static void didCloseInterstitial(CBLocation location)
	{
		Debug.Log("didCloseInterstitial: " + location);
		// Hands control back to whoever called ShowVideo, whether or not the ad was clicked.
		videoAdResultCallback();
	}

	static void didClickInterstitial(CBLocation location)
	{
		Debug.Log("didClickInterstitial: " + location);
	}

	static void didCacheInterstitial(CBLocation location)
	{
		Debug.Log("didCacheInterstitial: " + location);
	}

	static bool shouldDisplayInterstitial(CBLocation location)
	{
		Debug.Log("Chartboost shouldDisplayInterstitial: " + location);
		// Returning true lets every ready interstitial be shown.
		return true;
	}

	static void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
	{
		Debug.Log(string.Format("Chartboost didFailToLoadRewardedVideo: {0} at location {1}", error, location));
	}

	static void didDismissRewardedVideo(CBLocation location)
	{
		Debug.Log("Chartboost didDismissRewardedVideo: " + location);
	}

	static void didCloseRewardedVideo(CBLocation location)
	{
		// Sends false on every close, so if completion also fires for the same showing, the caller
		// receives true and false.
		videoRewardedAdResultCallback(false);
	}

	static void didClickRewardedVideo(CBLocation location)
	{
		Debug.Log("Chartboost didClickRewardedVideo: " + location);
	}

	static void didCacheRewardedVideo(CBLocation location)
	{
		Debug.Log("Chartboost didCacheRewardedVideo: " + location);
	}

	static void didCompleteRewardedVideo(CBLocation location, int reward)
	{
		// The reward amount is only logged; the callback just learns that the video completed.
		videoRewardedAdResultCallback(true);
		Debug.Log(string.Format("Chartboost didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
	}

	static void didDisplayRewardedVideo(CBLocation location)
	{
		Debug.Log("Chartboost didDisplayRewardedVideo: " + location);
	}

	static void willDisplayVideo(CBLocation location)
	{
		Debug.Log("Chartboost willDisplayVideo: " + location);
	}
#endregion
}
