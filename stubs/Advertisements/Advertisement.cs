// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): an ad is always ready, and a shown
// one finishes at once.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Finished, Skipped, Failed }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Initialize(string gameId, bool testMode) { }

        public static bool IsReady() => true;
        public static bool IsReady(string placementId) => true;

        public static void Show(ShowOptions options) => Show(null, options);

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Unity Ads: ad shown (" + placementId + ")");
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
