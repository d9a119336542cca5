// Stand-in for the Unity Ads network (UnityEngine.Advertisements), an ad service that is not
// rebuilt here: every placement is ready, a shown ad is printed and finishes at once.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("ad: " + placementId);
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }

        public static class Banner
        {
            static bool showing;

            public static void Show(string placementId)
            {
                showing = true;
                Console.WriteLine("banner: " + placementId);
            }

            public static void Hide()
            {
                if (showing) Console.WriteLine("banner hidden");
                showing = false;
            }
        }
    }
}
