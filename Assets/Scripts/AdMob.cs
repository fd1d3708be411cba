/*
 * Wraps the Google Mobile Ads API for one banner, two interstitials, the shared rewarded video
 * instance and native advanced ads. Each Request method builds its ad object, attaches this
 * object's handlers and starts a load. The matching Show or Hide call acts on whatever object the
 * latest Request stored, so each Request must run first. Events from both the regular and the
 * house interstitial go out through the same four UnityAction fields. Banner and rewarded events
 * are only logged, and native results are left in public fields and flags for other code to poll.
 */
using UnityEngine;

using System;
using UnityEngine.Events;
using GoogleMobileAds.Api;



public class AdMob
{
    

    /// <summary>
    /// Assigned only by RequestBanner, so ShowAdmobBanner and HideAdmobBanner need a prior request.
    /// </summary>
    public BannerView bannerView;
    /// <summary>
    /// Replaced on every RequestInterstitial call; ShowInterstitial looks only at the latest
    /// instance.
    /// </summary>
    private  InterstitialAd interstitial;
	/// <summary>
	/// Kept apart from interstitial so both can be loaded at once and shown independently.
	/// </summary>
	private  InterstitialAd houseInterstitial;
    public  RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// Callers must assign all four actions before requesting any interstitial, because the
    /// handlers call Invoke without a null check. The same actions fire for both the regular and
    /// the house interstitial, so a listener cannot tell them apart.
    /// </summary>
    public UnityAction InterstitialShown;
    public UnityAction InterstitialClosed;
    public UnityAction InterstitialFailed;
    public UnityAction InterstitialLoaded;

    public NativeAppInstallAd appInstallAd;
    public NativeContentAd contentAd;



    /// <summary>
    /// Each flag is set true only by its own loaded handler, and both are cleared together by a
    /// native load failure.
    /// </summary>
    public bool appInstallAdLoaded;
    public bool contentAdLoaded;


private string note5 = "DEVICE_ID_PLACEHOLDER";
private string lgg2 = "DEVICE_ID_PLACEHOLDER";
	private	string s6 = "DEVICE_ID_PLACEHOLDER";
	private	string tab = "DEVICE_ID_PLACEHOLDER";
    private string lgg3 = "DEVICE_ID_PLACEHOLDER";
    private string lgg3b = "DEVICE_ID_PLACEHOLDER";



	public  void RequestBanner(string adID,AdSize adSize,AdPosition adPosition)
    {

        // In debug builds the passed ID is replaced by a fixed sample unit, so development builds
        // never load the caller's unit.
        if (Debug.isDebugBuild)
        {
            adID = "ca-app-pub-3940256099942544/6300978111";
        }

        // Each call builds a new BannerView and overwrites the field; only the new view receives
        // the handlers below.
        bannerView = new BannerView(adID, adSize, adPosition);


        AdRequest request = new AdRequest.Builder().Build();

        // The handlers are attached before LoadAd, so the load result always has a listener.
        bannerView.OnAdLoaded += HandleOnAdLoaded;
        bannerView.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        bannerView.OnAdOpening += HandleOnAdOpened;
        bannerView.OnAdClosed += HandleOnAdClosed;
        bannerView.OnAdLeavingApplication += HandleOnAdLeavingApplication;
       

        bannerView.LoadAd(request);
    }



    public void ShowAdmobBanner()
    {
        bannerView.Show();
    }

    public void HideAdmobBanner()
    {
        bannerView.Hide();
    }

    public void HandleOnAdLoaded (object sender, EventArgs args)
    {

        Debug.Log ("OnAdLoaded event received.");

    }

    public void HandleOnAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("Interstitial Failed to load: " + args.Message);
    }

    public void HandleOnAdOpened (object sender, EventArgs args)
    {
        Debug.Log ("HandleAdOpened event received");
    }

    public void HandleOnAdClosed (object sender, EventArgs args)
    {
        Debug.Log ("HandleAdClosed event received");
    }

    public void HandleOnAdLeavingApplication (object sender, EventArgs args)
    {
        Debug.Log ("HandleAdLeftApplication event received");
    }

    //-------------interstitial adds--------


    public  void RequestInterstitial(string adUnitId)
    {
        if (Debug.isDebugBuild)
        {
            adUnitId = "ca-app-pub-3940256099942544/1033173712";

        }

        // A fresh ad object per call means an ad loaded earlier is no longer reachable through
        // ShowInterstitial.
        interstitial = new InterstitialAd(adUnitId);

        // Called when an ad request has successfully loaded.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailed;
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }


    /// <summary>
    /// Returns true only when the latest interstitial has finished loading; false shows nothing, so
    /// the caller can try another source.
    /// </summary>
    public  bool ShowInterstitial()
    {

        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            return true;
        }
        return false;

    }

	public  void RequestHouseInterstitial(string adUnitId)
	{

		if (Debug.isDebugBuild)
		{
			adUnitId = "ca-app-pub-3940256099942544/1033173712";
		}

		// It shares the four handlers of the regular interstitial, so its events drive the same
		// UnityActions.
		houseInterstitial = new InterstitialAd(adUnitId);

		// Called when an ad request has successfully loaded.
		houseInterstitial.OnAdLoaded += HandleInterstitialLoaded;
		houseInterstitial.OnAdOpening += HandleInterstitialOpened;
		houseInterstitial.OnAdClosed += HandleInterstitialClosed;
		houseInterstitial.OnAdFailedToLoad += HandleInterstitialFailed;
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		houseInterstitial.LoadAd(request);
	}


	public  bool ShowHouseInterstitial()
	{

		// Throws if RequestHouseInterstitial has never run, since the field is only assigned
		// there.
		if (houseInterstitial.IsLoaded())
		{
			houseInterstitial.Show();
			return true;
		}
		return false;

	}
		




	public void HandleInterstitialOpened (object sender, EventArgs args)
    {
		InterstitialShown.Invoke ();
		Debug.Log ("Interstitial is Opened");

    }

	public void HandleInterstitialFailed (object sender, EventArgs args)
	{
		InterstitialFailed.Invoke ();
		// The sender is logged because this handler serves both interstitials and the log is the
		// only place they are told apart.
		Debug.Log ("Interstitial is Failed" + sender.ToString());

	}

	public void HandleInterstitialLoaded (object sender, EventArgs args)
	{
		InterstitialLoaded.Invoke ();
		Debug.Log ("Interstitial is Loaded Now, Ready To be Displayed");

	}



    public void HandleInterstitialClosed (object sender, EventArgs args)
    {
		InterstitialClosed.Invoke ();
        Debug.Log("Interstitial is Closed");
    }


    //--BAse Video
    //--

    public void RequestRewardBasedVideo(string adUnitId)

    {
        if (Debug.isDebugBuild)
        {
            adUnitId = "ca-app-pub-3940256099942544/5224354917";
        }
        // The instance is shared. Handlers are added on the first call only, so each event
        // runs each handler once.
        if (rewardBasedVideo != RewardBasedVideoAd.Instance)
        {
            // Comparing with the singleton instead of checking for null also rebinds if the SDK
            // ever hands out a different instance.
            rewardBasedVideo = RewardBasedVideoAd.Instance;

            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        }
      

        AdRequest request = new AdRequest.Builder().Build();
        // Unlike the banner and interstitials, the unit ID goes with each load, so the one shared
        // instance can load different units.
        rewardBasedVideo.LoadAd(request, adUnitId);

    }
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // The reward type and amount are only printed; nothing is passed on to callers.
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }



    public void RequestNativeAdvanced(string AdUnitID)

    {

        //admob native advanced sample app id = ca-app-pub-3940256099942544~3347511713
        //admob native advanced sample ad = ca-app-pub-3940256099942544/2247696110
        if (Debug.isDebugBuild)
        {
            AdUnitID = "ca-app-pub-3940256099942544/2247696110";

        }
        // One loader is registered for both native formats, so either an app install or a content
        // ad may arrive from a single request.
        AdLoader adLoader = new AdLoader.Builder(AdUnitID)
            .ForNativeAppInstallAd()
            .ForNativeContentAd()
            .Build();
        adLoader.OnNativeContentAdLoaded += this.HandleNativeContentAdLoaded;
        adLoader.OnAdFailedToLoad += this.HandleNativeAdFailedToLoad;
        adLoader.OnNativeAppInstallAdLoaded += this.HandleNativeAppInstallAdLoaded;

        // A new loader per call; flags from earlier loads stay as they were until this request
        // succeeds or fails.
        adLoader.LoadAd(new AdRequest.Builder().Build());
    }



    #region Native callback handlers

    private void HandleNativeAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("Native ad failed to load: " + args.Message);

        // A failure clears both flags, even one that an earlier request had set.
        appInstallAdLoaded = false;
        contentAdLoaded = false;
    }

    private void HandleNativeAppInstallAdLoaded(object sender, NativeAppInstallAdEventArgs args)
    {
        MonoBehaviour.print("App install ad loaded.");

        // The ad is stored before the flag is raised, so code that sees the flag as true finds the
        // ad already in place.
        this.appInstallAd = args.nativeAd;
        this.appInstallAdLoaded = true;
    }

    private void HandleNativeContentAdLoaded(object sender, NativeContentAdEventArgs args)
    {
        MonoBehaviour.print("Content ad loaded.");

        this.contentAd = args.nativeAd;
        this.contentAdLoaded = true;
    }
    #endregion


}
