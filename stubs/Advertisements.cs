// Stand-in for Unity Ads, legacy API (UnityEngine.Advertisements): only what src/UnityAdManager.cs calls.
// It behaves as a test ad: IsReady() answers true once initialised, and Show reports Finished synchronously
// (Failed when not initialised).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Finished,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool s_initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            s_initialized = true;
        }

        public static bool IsReady()
        {
            return s_initialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            showOptions?.resultCallback?.Invoke(s_initialized ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
