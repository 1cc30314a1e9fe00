// Stand-in for the Unity Ads service (UnityEngine.Advertisements). Not Unity's code and no ad network: a
// rewarded video "plays" at once, is logged, and reports Finished, or the result a test asks for.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;

        /// <summary>The stand-in's own: the result of the next video, then Finished again.</summary>
        public static ShowResult nextResult = ShowResult.Finished;

        public static bool isSupported { get { return true; } }

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Engine.Log("ad " + placementId);
            ShowResult result = nextResult;
            nextResult = ShowResult.Finished;
            showOptions.resultCallback?.Invoke(result);
        }
    }
}
