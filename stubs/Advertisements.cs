// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is fetched. Initialize makes
// ads ready, and showing one prints a line; a rewarded one reports that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized;
        public static void Initialize(string gameId, bool testMode) => isInitialized = true;
        public static bool IsReady() => isInitialized;
        public static bool IsReady(string placementId) => isInitialized;
        public static void Show() => Debug.Log("Ad: interstitial");

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Ad: " + placementId);
            options.resultCallback(ShowResult.Finished);
        }
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public enum ShowResult { Failed, Skipped, Finished }
}
