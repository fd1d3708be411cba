// Stand-in for the Mobvista ads plug-in (MobvistaConfig, Mobvista, MobvistaManager): no ad service
// is asked. A request for a unit loaded as a plug-in, after initialMVSDK, loads; events come on a
// later frame, as the plug-in's do.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum MVAdCategory { MVAD_CATEGORY_ALL }

public struct MVInterstitialInfo
{
    public string adUnitId;
    public MVAdCategory adCategory;
}

public static class MobvistaConfig
{
    internal static bool initialized;

    public static void initialMVSDK(string appId, string apiKey)
    {
        initialized = true;
        Debug.Log("Mobvista SDK initialized for app " + appId);
    }
}

public class MobvistaManager
{
    public class MVRewardData
    {
        public bool converted;
    }

    public static Action onInterstitialLoadedEvent, onInterstitialShownEvent, onInterstitialClickedEvent, onInterstitialDismissedEvent, onRewardedVideoShownEvent;
    public static Action<string> onInterstitialFailedEvent, onInterstitialShownFailedEvent, onRewardedVideoLoadedEvent,
        onRewardedVideoFailedEvent, onRewardedVideoShownFailedEvent, onRewardedVideoClickedEvent;
    public static Action<MVRewardData> onRewardedVideoClosedEvent;
}

public static class Mobvista
{
    static readonly HashSet<string> interstitialUnits = new HashSet<string>(), videoUnits = new HashSet<string>(), loaded = new HashSet<string>();

    public static void loadInterstitialPluginsForAdUnits(MVInterstitialInfo[] infos)
    {
        foreach (var info in infos) interstitialUnits.Add(info.adUnitId);
    }

    public static void loadRewardedVideoPluginsForAdUnits(string[] unitIds) => videoUnits.UnionWith(unitIds);

    public static void requestInterstitialAd(string unitId) =>
        Request(unitId, interstitialUnits, () => MobvistaManager.onInterstitialLoadedEvent?.Invoke(), e => MobvistaManager.onInterstitialFailedEvent?.Invoke(e));

    public static void requestRewardedVideo(string unitId) =>
        Request(unitId, videoUnits, () => MobvistaManager.onRewardedVideoLoadedEvent?.Invoke(unitId), e => MobvistaManager.onRewardedVideoFailedEvent?.Invoke(e));

    static void Request(string unitId, HashSet<string> plugins, Action loadedEvent, Action<string> failedEvent)
    {
        // A load succeeds only if initialMVSDK ran and the unit was registered as a plug-in. The
        // real plug-in can also fail for lack of fill or network errors, which never happens here.
        var reason = !MobvistaConfig.initialized ? "SDK not initialized" : !plugins.Contains(unitId) ? "unit " + unitId + " not loaded as a plug-in" : null;
        if (reason == null) loaded.Add(unitId);
        Host.Later(() => { if (reason == null) loadedEvent(); else failedEvent(reason); });
    }

    /// <summary>A loaded interstitial is displayed and used up.</summary>
    public static void showInterstitialAd(string unitId)
    {
        if (!interstitialUnits.Contains(unitId) || !loaded.Remove(unitId))
        {
            Host.Later(() => MobvistaManager.onInterstitialShownFailedEvent?.Invoke(unitId));
            return;
        }
        Debug.Log("Mobvista displays interstitial " + unitId);
        Host.Later(() =>
        {
            MobvistaManager.onInterstitialShownEvent?.Invoke();
            MobvistaManager.onInterstitialDismissedEvent?.Invoke();
        });
    }

    public static bool isVideoReadyToPlay(string unitId) => videoUnits.Contains(unitId) && loaded.Contains(unitId);

    /// <summary>The video stays cached until cleanAllVideoFileCache.</summary>
    public static void showRewardedVideo(string unitId, string rewardId, string userId)
    {
        if (!isVideoReadyToPlay(unitId))
        {
            Host.Later(() => MobvistaManager.onRewardedVideoShownFailedEvent?.Invoke(unitId));
            return;
        }
        Debug.Log("Mobvista displays rewarded video " + unitId + " for reward " + rewardId + " and user " + userId);
        Host.Later(() =>
        {
            MobvistaManager.onRewardedVideoShownEvent?.Invoke();
            // converted is always true here, as if every video earned its reward; the real plug-in
            // sets it from how the viewer watched.
            MobvistaManager.onRewardedVideoClosedEvent?.Invoke(new MobvistaManager.MVRewardData { converted = true });
        });
    }

    public static void cleanAllVideoFileCache(string unitId) => loaded.Remove(unitId);

    internal static void Reset()
    {
        MobvistaConfig.initialized = false;
        interstitialUnits.Clear();
        videoUnits.Clear();
        loaded.Clear();
        foreach (var f in typeof(MobvistaManager).GetFields()) f.SetValue(null, null);
    }
}
