// Stand-in for the Unity Ads package, which cannot be had here: no network and no real ad. It is
// supported, ready once initialised, and Show prints that an ad was shown. A test may set
// isInitialized false, as if the service were still starting.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported => true;
        public static bool isInitialized { get; set; }

        public static void Initialize(string gameId) => isInitialized = true;

        public static bool IsReady() => isInitialized;

        public static void Show() => Engine.Show("ad shown");
    }
}
