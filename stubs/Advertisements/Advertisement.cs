// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad is ready, so a show fails.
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

        public static bool IsReady() => false;
        public static bool IsReady(string placementId) => false;

        public static void Show(ShowOptions options) => Show(null, options);

        public static void Show(string placementId, ShowOptions options) => options?.resultCallback?.Invoke(ShowResult.Failed);
    }
}
