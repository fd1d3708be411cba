/*
 * Drives the Mobvista SDK for one interstitial and one rewarded video unit and tracks their loaded
 * state in public flags. initMobvistaConfig subscribes the handlers to MobvistaManager's static
 * events and starts the SDK. Each format then has an initialize call that loads its plugin, a
 * request call and a show call. Loaded events set the flags, dismissal or closing clears them, and
 * failures only log. The request methods store the unit ID that the private reload methods and the
 * cache clear reuse.
 */
using UnityEngine;

public class MobvistaZalrefen
{
    [HideInInspector]
    public bool MobvistaConfigured = false;
    [HideInInspector]
    public bool MobvistaInterstitialLoaded = false;
    [HideInInspector]
    public bool MobvistaRewardedLoaded = false;

    private string InterstitialID;
    private string RewardUnitID;


    /// <summary>
    /// Call this once per instance: each call adds the handlers to static events again, so a second
    /// call would run every handler twice per event.
    /// </summary>
    public void initMobvistaConfig(string appid,string apikey)
    {
        MobvistaManager.onInterstitialLoadedEvent += onInterstitialLoadedEvent;
        MobvistaManager.onInterstitialFailedEvent += onInterstitialFailedEvent;
        MobvistaManager.onInterstitialShownEvent += onInterstitialShownEvent;
        MobvistaManager.onInterstitialShownFailedEvent += onInterstitialShownFailedEvent;
        MobvistaManager.onInterstitialClickedEvent += onInterstitialClickedEvent;
        MobvistaManager.onInterstitialDismissedEvent += onInterstitialDismissedEvent;

        MobvistaManager.onRewardedVideoLoadedEvent += onRewardedVideoLoadedEvent;
        MobvistaManager.onRewardedVideoFailedEvent += onRewardedVideoFailedEvent;
        MobvistaManager.onRewardedVideoShownFailedEvent += onRewardedVideoShownFailedEvent;
        MobvistaManager.onRewardedVideoShownEvent += onRewardedVideoShownEvent;
        MobvistaManager.onRewardedVideoClickedEvent += onRewardedVideoClickedEvent;
        MobvistaManager.onRewardedVideoClosedEvent += onRewardedVideoClosedEvent;

        // The credentials are swapped only after the handlers are subscribed, and only in debug
        // builds.
        if (Debug.isDebugBuild)
        {
            appid = "YOUR_MOBVISTA_APP_ID";
            apikey = "YOUR_MOBVISTA_API_KEY";
        }
            MobvistaConfig.initialMVSDK(appid, apikey);
        Debug.Log("Mobvista Configured + Appid " + appid);
        // The flag is raised right after the init call, without waiting for any SDK confirmation.
        MobvistaConfigured = true;
    }

    public void initializeMobVistaInterstitial(string MobVistainterstitialUnitID)
    {
        // A one-element array, because only this single interstitial unit is registered.
        MVInterstitialInfo[] mvInterstitialInfos = new MVInterstitialInfo[1];
        if (Debug.isDebugBuild)
        {
            //Debug Id
            MobVistainterstitialUnitID = "36120";
        }
        MVInterstitialInfo mvInterstitialInfo;
        mvInterstitialInfo.adUnitId = MobVistainterstitialUnitID;
        mvInterstitialInfo.adCategory = MVAdCategory.MVAD_CATEGORY_ALL;
        mvInterstitialInfos[0] = mvInterstitialInfo;
        Mobvista.loadInterstitialPluginsForAdUnits(mvInterstitialInfos);
        Debug.Log("Initializing mobvista");
    }

    public void requestMobVistaInterstitial(string MobVistainterstitialUnitID)
    {
        if (Debug.isDebugBuild)
        {
            MobVistainterstitialUnitID = "36120";
        }
        // The ID is stored so that ReloadMobVistaInterstitial can request the same unit; in debug
        // builds the stored value is the fixed ID.
        InterstitialID = MobVistainterstitialUnitID;
        Mobvista.requestInterstitialAd(MobVistainterstitialUnitID);
        Debug.Log("Requesting mobvista Interstitail " + " ID is : " + MobVistainterstitialUnitID);
    }

    public void showInterstitial(string MobVistainterstitialUnitID)
    {

        if (Debug.isDebugBuild)
        {
            MobVistainterstitialUnitID = "36120";
        }

        // Shows without checking MobvistaInterstitialLoaded, so callers should check the flag
        // first.
        Mobvista.showInterstitialAd(MobVistainterstitialUnitID);
        Debug.Log("Displaying mobvista");
    }

    private void ReloadMobVistaInterstitial()
    {

        Mobvista.requestInterstitialAd(InterstitialID);

    }

    public void initializeMobVistaRewarded(string MobVistaRewardedID)
    {
        if (Debug.isDebugBuild)
        {
            MobVistaRewardedID = "36121";
        }
        string[] unitIds = { MobVistaRewardedID };
        Mobvista.loadRewardedVideoPluginsForAdUnits(unitIds);
    }
    public void requestMobVistaRewarded(string MobVistaRewardedID)
    {
        if (Debug.isDebugBuild)
        {
            MobVistaRewardedID = "36121";
        }
        RewardUnitID = MobVistaRewardedID;
        Mobvista.requestRewardedVideo(MobVistaRewardedID);
        Debug.Log("Requesting MobvistaReward ID : " + MobVistaRewardedID);
    }
    public void ShowMobVistaRewarded(string MobVistaRewardedID)
    {

        if (Debug.isDebugBuild)
        {
            MobVistaRewardedID = "36121";
        }
        // If the SDK reports the video is not ready, the call does nothing and raises no event.
        if (Mobvista.isVideoReadyToPlay(MobVistaRewardedID))
        {
            Mobvista.showRewardedVideo(MobVistaRewardedID, "1", "1");
        }

    }

    private void ReloadMobVistaRewarded()
    {
        Mobvista.requestRewardedVideo(RewardUnitID);

    }
    public void clearCacheRewardedVideo()
    {
        // Uses the ID saved by the last requestMobVistaRewarded call, so it is null before any
        // request.
        Mobvista.cleanAllVideoFileCache(RewardUnitID);
    }


    private void mvLog(string log)
    {
        Debug.Log("Mobvsita: " + log + "\n------------------------------");
    }


    private void onInterstitialLoadedEvent()
    {
        mvLog("onInterstitialLoadedEvent");
        MobvistaInterstitialLoaded = true;
    }

    /// <summary>
    /// Failures leave MobvistaInterstitialLoaded unchanged.
    /// </summary>
    private void onInterstitialFailedEvent(string errorMsg)
    {
        mvLog("onInterstitialFailedEvent: " + errorMsg);
    }

    private void onInterstitialShownEvent()
    {
        mvLog("onInterstitialShownEvent");
    }

    private void onInterstitialShownFailedEvent(string adUnitId)
    {
        mvLog("onInterstitialShownFailedEvent: " + adUnitId);
    }

    private void onInterstitialClickedEvent()
    {
        mvLog("onInterstitialClickedEvent");
    }

    private void onInterstitialDismissedEvent()
    {
        mvLog("onInterstitialDismissedEvent");
        // Cleared on dismissal, so the next show waits for a fresh load.
        MobvistaInterstitialLoaded = false;
    }

    private void onRewardedVideoLoadedEvent(string adUnitId)
    {
        mvLog("onRewardedVideoLoadedEvent: " + adUnitId);
        MobvistaRewardedLoaded = true;
    }

    private void onRewardedVideoFailedEvent(string errorMsg)
    {
        mvLog("onRewardedVideoFailedEvent: " + errorMsg);
    }

    private void onRewardedVideoShownFailedEvent(string adUnitId)
    {
        mvLog("onRewardedVideoShownFailedEvent: " + adUnitId);
    }

    private void onRewardedVideoShownEvent()
    {
        mvLog("onRewardedVideoShownEvent");
    }

    private void onRewardedVideoClickedEvent(string errorMsg)
    {
        mvLog("onRewardedVideoClickedEvent: " + errorMsg);
    }

    private void onRewardedVideoClosedEvent(MobvistaManager.MVRewardData rewardData)
    {

        MobvistaRewardedLoaded = false;
        // The video cache is cleared on every close, whether or not a reward was earned.
        clearCacheRewardedVideo();

        // Only a converted result logs the reward data; otherwise the log records no reward.
        if (rewardData.converted)
        {
            mvLog("onRewardedVideoClosedEvent: " + rewardData.ToString());
        }
        else
        {
            mvLog("onRewardedVideoClosedEvent: No Reward");
        }

    }


}
