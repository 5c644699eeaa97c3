// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: a blank ad is ready for every
// placement and, once shown, reports Finished a frame later. A test's own call may make no ad ready.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>Whether an ad is ready; only a test sets it.</summary>
        public static bool Ready { get; set; } = true;

        internal static void Reset() { Ready = true; }

        public static bool IsReady(string placementId) => Ready;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Unity Ads: showing " + placementId);
            Host.Later(() => showOptions?.resultCallback?.Invoke(ShowResult.Finished));
        }
    }
}
