// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ads are fetched. Initialize
// with a game id makes placements ready; Show prints what it shows and reports Finished.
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
        static string gameId;

        public static bool isSupported => true;
        public static bool isInitialized => gameId != null;

        public static void Initialize(string gameId)
        {
            if (string.IsNullOrEmpty(gameId)) Debug.LogError("Unity Ads: no game id, not initialized");
            else Advertisement.gameId = gameId;
        }

        public static bool IsReady(string placementId) => isInitialized;

        public static void Show(string placementId) => Show(placementId, null);

        public static void Show(string placementId, ShowOptions options)
        {
            var result = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
            if (result == ShowResult.Finished) Debug.Log("Unity Ads shows placement " + placementId + " of game " + gameId);
            Host.Later(() => options?.resultCallback?.Invoke(result));
        }

        internal static void Reset() => gameId = null;
    }
}
