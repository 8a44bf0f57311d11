// Stand-in for the Unity Ads service (a plain stand-in, no ads are fetched): once initialized an
// ad is ready; a shown ad counts as watched to the end, says whether it was a test ad, and needs
// initializing again.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool ready, testAds;

        public static void Initialize(string gameId, bool testMode)
        {
            ready = !string.IsNullOrEmpty(gameId);
            testAds = testMode;
        }

        public static bool IsReady() => ready;

        public static void Show(ShowOptions options)
        {
            ready = false;
            Console.WriteLine(testAds ? "Ad: Unity Ads test video" : "Ad: Unity Ads video");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
