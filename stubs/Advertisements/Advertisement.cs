// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad is ready unless a test sets
// Advertisement.Ready; a shown ad then finishes at once.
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
        /// <summary>Test switch: makes every placement ready.</summary>
        public static bool Ready;

        public static void Initialize(string gameId, bool testMode) { }

        public static bool IsReady() => Ready;
        public static bool IsReady(string placementId) => Ready;

        public static void Show(ShowOptions options) => Show(null, options);

        public static void Show(string placementId, ShowOptions options)
        {
            if (Ready) Console.WriteLine("Unity Ads: ad shown" + (placementId == null ? "" : " (" + placementId + ")"));
            options?.resultCallback?.Invoke(Ready ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
