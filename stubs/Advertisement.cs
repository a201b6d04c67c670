// Plain stand-in for Unity Ads (UnityEngine.Advertisements), not the ad service: no ad is fetched,
// and Show only prints that one was shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>
        /// What IsReady answers; a test may set it false.
        /// </summary>
        public static bool ready = true;

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show()
        {
            Debug.Log("Advertisement: ad shown");
        }
    }
}
