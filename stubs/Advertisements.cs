// Stand-in for Unity's ad service (UnityEngine.Advertisements): no ad is fetched or shown. An ad is always
// ready; Show says on the output which ad it shows and hands the callback Finished, or the result a test sets.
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
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions showOptions = null)
        {
            Console.WriteLine("Advertisement: showing " + placementId);
            showOptions?.resultCallback?.Invoke(result);
        }
    }
}
