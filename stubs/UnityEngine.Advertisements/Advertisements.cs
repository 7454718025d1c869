// Stands in for Unity Ads: no ad is shown; every placement is ready and a video reports Finished.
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
        public static bool IsReady(string placementId) { return true; }
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Engine.Post(() => showOptions.resultCallback(ShowResult.Finished));
        }
    }
}
