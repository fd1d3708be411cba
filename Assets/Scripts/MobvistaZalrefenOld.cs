/*
 * Drives the Mobvista SDK from a MonoBehaviour using interstitial and rewarded unit IDs held in
 * serialized fields. Start initializes the SDK, and the public methods load plugins, request, show
 * and clear the cache for those units without tracking loaded state.
 */
using System;
using UnityEngine;


public class MobvistaZalrefenOld : MonoBehaviour
{

    public string adUnit = "34022";
    public string rewAdUnit = "34024";
    /// <summary>
    /// Being static, it is shared by all instances, so the removal in initRewardedVideo drops a
    /// lambda added by any instance and at most one stays subscribed.
    /// </summary>
    static Action<String> logRewardedVideoFailure;
	// Use this for initialization
	void Start () {
        MobvistaConfig.initialMVSDK("YOUR_MOBVISTA_APP_ID", "YOUR_MOBVISTA_API_KEY");
        Debug.Log("config mobvista");

	}

    public void initializeInterstitial()
    {
        MVInterstitialInfo[] Info = new MVInterstitialInfo[1];
        MVInterstitialInfo inst;
        inst.adUnitId = adUnit;
        inst.adCategory = MVAdCategory.MVAD_CATEGORY_ALL;
        Info[0] = inst;
        Mobvista.loadInterstitialPluginsForAdUnits(Info);
        Debug.Log("Initializing mobvista");
    }

    public void requestInterstitial()
    {
        Mobvista.requestInterstitialAd(adUnit);
        Debug.Log("Requesting mobvista");
    }
    public void showInterstitial()
    {

        Mobvista.showInterstitialAd(adUnit);
        Debug.Log("Displaying mobvista");
    }
    public void initRewardedVideo()
    {
        string[] RewardInfo = { rewAdUnit };
        Mobvista.loadRewardedVideoPluginsForAdUnits(RewardInfo);
        // The logging lambda added by an earlier call is removed first, so each failure is
        // logged once.
        MobvistaManager.onRewardedVideoFailedEvent -= logRewardedVideoFailure;
        logRewardedVideoFailure = ((string x) => { Debug.Log(x); });
        MobvistaManager.onRewardedVideoFailedEvent += logRewardedVideoFailure;
    }
    public void requestRewardedVideo()
    {
        Mobvista.requestRewardedVideo(rewAdUnit);
    }
    public void showRewardedVideo()
    {

        // Shows only when the SDK reports the video ready; otherwise nothing happens.
        if (Mobvista.isVideoReadyToPlay(rewAdUnit))
        {
            Mobvista.showRewardedVideo(rewAdUnit, "1", "1");
        }


    }
    public void clearCacheRewardedVideo()
    {
        Mobvista.cleanAllVideoFileCache(rewAdUnit);
    }


}
