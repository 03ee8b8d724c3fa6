// Stand-in for Unity Ads (UnityEngine.Advertisements): Initialize marks it initialized; Show logs the ad it would show
// once initialized, and shows nothing before.
namespace UnityEngine.Advertisements
{
    public class ShowOptions { }

    public static class Advertisement
    {
        public static bool isSupported { get { return true; } }
        public static bool isInitialized { get; internal set; }
        public static void Initialize(string appId, bool testMode)
        {
            isInitialized = true;
            Debug.Log("Unity Ads initialized: " + appId);
        }
        public static void Show(string zoneId, ShowOptions options) { if (isInitialized) Debug.Log("Unity Ads: Show " + (zoneId ?? "default zone")); }
    }
}
