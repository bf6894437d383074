// Stand-in for the GameAnalytics SDK: it only says that it started.
namespace GameAnalyticsSDK {
    public static class GameAnalytics {
        public static void StartSdk() {
            UnityEngine.Debug.Log("GameAnalytics: started");
        }
    }
}
