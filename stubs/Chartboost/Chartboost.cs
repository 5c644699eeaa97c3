// Stand-in for the Chartboost SDK (ChartboostSDK), an ad service: caching a location makes an ad
// ready there and raises didCache*; showing it raises the events of an ad watched to its end, a frame
// later, and uses it up (auto-caching brings the next). A test's own call may make it have no ad.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBImpressionError { NoAdFound }

    public sealed class CBLocation
    {
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public static readonly CBLocation Default = new CBLocation("Default");
        public override string ToString() => name;
    }

    public sealed class CBMediation
    {
        public static readonly CBMediation AdMob = new CBMediation();
    }

    public class Chartboost : MonoBehaviour
    {
        static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>(), videos = new HashSet<CBLocation>();
        static bool initialized, autoCache;

        /// <summary>Whether the network has ads to give; only a test sets it.</summary>
        public static bool Available { get; set; } = true;

        public static event Action<bool> didInitialize;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial, didFailToLoadRewardedVideo;
        public static event Action<CBLocation> didDismissInterstitial, didCloseInterstitial, didClickInterstitial, didCacheInterstitial;
        public static event Action<CBLocation> didDismissRewardedVideo, didCloseRewardedVideo, didClickRewardedVideo, didCacheRewardedVideo, willDisplayVideo;
        public static event Func<CBLocation, bool> shouldDisplayInterstitial;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        internal static void Reset()
        {
            Available = true;
            initialized = autoCache = false;
            interstitials.Clear();
            videos.Clear();
            didInitialize = null;
            didFailToLoadInterstitial = didFailToLoadRewardedVideo = null;
            didDismissInterstitial = didCloseInterstitial = didClickInterstitial = didCacheInterstitial = null;
            didDismissRewardedVideo = didCloseRewardedVideo = didClickRewardedVideo = didCacheRewardedVideo = willDisplayVideo = null;
            shouldDisplayInterstitial = null;
            didCompleteRewardedVideo = null;
        }

        void Awake()
        {
            initialized = true;
            Host.Later(() => didInitialize?.Invoke(true));
        }

        public static bool isInitialized() => initialized;
        /// <summary>With auto-caching on, a shown ad is followed by a new one at its location.</summary>
        public static void setAutoCacheAds(bool autoCacheAds) { autoCache = autoCacheAds; }
        /// <summary>
        /// Both arguments are ignored in this stub, whereas the SDK records the mediation source
        /// and version.
        /// </summary>
        public static void setMediation(CBMediation mediation, string version) { }

        public static void cacheInterstitial(CBLocation location)
        {
            if (!Available) { didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound); return; }
            interstitials.Add(location);
            didCacheInterstitial?.Invoke(location);
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            if (!Available) { didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound); return; }
            videos.Add(location);
            didCacheRewardedVideo?.Invoke(location);
        }

        public static bool hasInterstitial(CBLocation location) => Available && interstitials.Contains(location);
        public static bool hasRewardedVideo(CBLocation location) => Available && videos.Contains(location);

        /// <summary>
        /// No ad is drawn here: a cached interstitial only raises didCloseInterstitial a frame
        /// later, never didDismissInterstitial, which the SDK raises on closing as well.
        /// </summary>
        public static void showInterstitial(CBLocation location)
        {
            if (!interstitials.Remove(location)) return;
            Host.Later(() =>
            {
                if (shouldDisplayInterstitial != null && !shouldDisplayInterstitial(location)) return;
                didCloseInterstitial?.Invoke(location);
                if (autoCache) cacheInterstitial(location);
            });
        }

        public static void showRewardedVideo(CBLocation location)
        {
            if (!videos.Remove(location)) return;
            Host.Later(() =>
            {
                willDisplayVideo?.Invoke(location);
                // The reward is always 1 in this stub, whereas the SDK passes the amount set for
                // the location.
                didCompleteRewardedVideo?.Invoke(location, 1);
                didCloseRewardedVideo?.Invoke(location);
                if (autoCache) cacheRewardedVideo(location);
            });
        }
    }
}
