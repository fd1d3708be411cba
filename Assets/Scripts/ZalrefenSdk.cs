/*
 * A singleton MonoBehaviour that survives scene loads, chooses the store's ad unit IDs and links,
 * starts every ad network named in a list of ad sequences, and shows ads from a chosen sequence
 * with up to two fallbacks. Awake starts a coroutine that may replace the Inspector sequences with
 * ones from a JSON file and then calls initialize. initialize copies the Amazon, iOS or Google
 * Play settings into runtime fields before any network is started with them. ShowSequence takes
 * the next network in a rotation and, if it reports failure, ShowFailover tries failOver and then
 * failOver2. The adMob interstitial events write DoneWithAds, and Update polls adMob's native-ad
 * flags to copy loaded native ad assets into public fields for other scripts to read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Events;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class ZalrefenSdk : MonoBehaviour
{
    [Space(30)]
    [Header("ZalrefenSDK Version 2.8.5 ")]
    [Header("Uninstall SDK,   xml Ads Settings,    Zalrefen Interstitial,    Googel Mobile Ads 16-Feb-18,    Unity Ads v2.0 (17-Mar-18),    ")]

    [Header("Json Server Address")]
    public string JsonAddress;

    [Header("All Ads Data")]      
    public AdSequence[] adSequences;

    /// <summary>
    /// When true, initialize requests the AdMob banner once, using admobBannerSize and
    /// admobBannerPosition.
    /// </summary>
    public bool admobBanner;

    public AdPosition admobBannerPosition;

    /// <summary>
    /// Set at the end of initialize, so any later call does nothing.
    /// </summary>
    bool initialized;

    // Android
    // You can provide custom Google Play More Fun URL with editor.
    [Header("Google Play")]
    [Tooltip("Google Play: More Fun URL")]
    public string gpMoreFunURL;
    public BannerSize admobBannerSize = BannerSize.SmartBanner;

    [Tooltip("The application identifier. Example value: com.company.app.")]
    string bundleIdentifier;

    [Tooltip ("Android Store")]
    AndroidStore androidStore;


    // Google Play Rate Us URL prefix.
    [Tooltip("Google Play: Rate Us URL")]
    string gpRateUsURL = "https://play.google.com/store/apps/details?id=";

    // You can provide custom Google Play Admob Banner ID with editor.
    [Tooltip("Google Play: Admob Banner ID")]
    public string gpAdmobBannerID;

    // You can provide custom Google Play Admob Interstitial ID with editor.
    [Tooltip("Google Play: Admob Interstitial ID")]
    public string gpAdmobInterstitialID;

    // You can provide custom Google Play Admob House Interstitial ID with editor.
    [Tooltip("Google Play: Admob House Interstitial ID")]
    public string gpAdmobHouseInterstitialID;
    
    // You can provide custom Google Play Admob Rewarded ID with editor.
    [Tooltip("Google Play: Admob House Interstitial ID")]
    public string gpAdmobRewardedID;

    // You can provide custom Google Play Unity Ads ID with editor.
    [Tooltip("Google Play: Unity Ads ID")]
    public string gpUnityAdsID;

    // You can provide custom Google Play Native Advanced ID with editor.
    [Tooltip("Google Play: NativeAdvnced ID")]
    public string gpNativeAdvancedID;

    // You can provide MobvistaNetwork
    [Header ("MobvistaNetwork IDS")]
    [Tooltip ("Mobvista App ID for Config")]
    public string gpMobVistaAppID = "YOUR_MOBVISTA_APP_ID";
    public string gpMobVistaApiKey= "YOUR_MOBVISTA_API_KEY";

    public string gpMobVistaInterstitialID = "YOUR_MOBVISTA_INTERSTITIAL_ID";
    public string gpMobVistaRewardedID = "YOUR_MOBVISTA_REWARDED_ID";




    // Amazon
    // You can provide custom Amazon Admob Banner ID with editor.
    [HideInInspector]
     [Header("Amazon Store")]
     public string amAdmobBannerID;

    // Amazon Rate Us URL prefix.
    string amRateUsURL = "http://www.amazon.com/gp/mas/dl/android?p=";

    // You can provide custom Amazon Admob Interstitial ID with editor.
    [HideInInspector]
    [Tooltip("Amazon Store: Admob Interstitial ID")]
    public string amAdmobInterstitialID;

    // You can provide custom Amazon Admob House Interstitial ID with editor.
    [HideInInspector]
    public string amAdmobHouseInterstitialID;

    // You can provide custom Amazon Admob Rewarded ID with editor.
    [HideInInspector]
    public string amAdmobRewardedID;


    // IOS
    // You can provide custom IOS More Fun URL with editor.
     [Header("Apple Store")]
     public string aSMoreFunURL;

    // You can provide custom IOS Rate Us URL with editor.
    [Tooltip("Apple Store: Rate Us URL")]
    public string aSRateUsURL;

    // You can provide custom IOS Admob Banner ID with editor.
    [Tooltip("Apple IOS: Admob Banner ID")]
    public string aSAdmobBannerID;

    // You can provide custom IOS Admob Interstitial ID with editor.
    [Tooltip("Apple IOS: Admob Interstitial ID")]
    public string aSAdmobInterstitialID;

    // You can provide custom IOS Admob House Interstitial ID with editor.
    [Tooltip("Apple IOS: Admob House Interstitial ID")]
    public string aSAdmobHouseInterstitialID;

    // You can provide custom IOS Admob Rewarded ID with editor.
    [Tooltip("Apple IOS: Admob House Interstitial ID")]
    public string aSAdmobRewardedID;

    // You can provide custom Apple Unity Ads ID with editor.
    [Tooltip("Apple IOS: Unity Ads ID")]
    public string aSUnityAdsID;

    // You can provide custom Apple Native Advanced ID with editor.
    [Tooltip("Apple IOS: NativeAdvnced ID")]
    public string aSNativeAdvancedID;

    [Header ("MobvistaNetwork App Store IDS")]
    [Tooltip ("Mobvista App ID for Config")]
    public string asMobVistaAppID;
    public string asMobVistaApiKey;
    public string asMobVistaInterstitialID;
    public string asMobVistaRewardedID;


    /// <summary>
    /// Holds the last interstitial state reported by adMob, written by the handlers added in
    /// OnEnable.
    /// </summary>
    [HideInInspector]
    public InterstitalState DoneWithAds;

    // runtime variables
    string MobVistaAppID;
    /// <summary>
    /// The MobVista copies and unityAdsID stay unset on the Amazon branch, which sets only the
    /// AdMob IDs and the links.
    /// </summary>
    string  MobVistaApiKey;
    string MobVistaInterstitialID;
    string MobVistaRewardedID;
    string moreFunURL;
    string rateUsURL;
    string admobBannerID;
    string admobInterstitialID;
    string admobHouseInterstitialID;
    string admobRewardedID;
    string unityAdsID;


    /// <summary>
    /// These guard flags make each AdMob format's initialize method request only once, even when
    /// several sequences list that format.
    /// </summary>
    bool initAdmobBanner;
    bool initAdmobInterstitial;
    bool initAdmobHouseInterstitial;
    bool initAdmobRewarded;


    public Dictionary<string,string> revmobIds;
    string store;
    /// <summary>
    /// Created with the component. OnEnable subscribes to its interstitial events and Update polls
    /// its native-ad flags.
    /// </summary>
    public AdMob adMob = new AdMob();
    MobvistaZalrefen mobvista = new MobvistaZalrefen();
    /// <summary>
    /// Shared by Awake and Instance. The first object to claim it is kept across scene loads, and
    /// later copies destroy their GameObject.
    /// </summary>
    static ZalrefenSdk _instance = null;
    public GameObject ZalrefenCrossPromo;
    /// <summary>
    /// Set in initialize from the instantiated ZalrefenCrossPromo prefab and used when
    /// SABLOINTERSTITIAL is shown.
    /// </summary>
    CrossPromo crossPromo;
    AllGamesData Gameslist;
    /// <summary>
    /// Holds the network picked by the most recent ShowSequence call that reached a sequence.
    /// </summary>
    AdNetwork currNetwork;

    /// <summary>
    /// Maps each AdMob interstitial event onto DoneWithAds, so callers can poll that field instead
    /// of subscribing themselves.
    /// </summary>
    public void OnEnable()
    {
        adMob.InterstitialShown += () => {

            DoneWithAds = InterstitalState.Shown;
           Debug.Log("Interstial is showing sdk");
        };
        adMob.InterstitialFailed += () => {
            DoneWithAds = InterstitalState.NotLoaded;
            Debug.Log("Interstial is is Unknown Condition");
        };
        adMob.InterstitialLoaded += () => {
            DoneWithAds = InterstitalState.Loaded;
             Debug.Log("Sdk Interstitial Loaded");
        };

        adMob.InterstitialClosed += () => {
            DoneWithAds = InterstitalState.Closed;
            Debug.Log("Interstial is closed sdk");
        };

    }

    /// <summary>
    /// Every path ends by calling initialize: no address, a failed download, a successful download,
    /// or an unreadable JSON. So networks are always started from whatever adSequences holds once
    /// the fetch settles.
    /// </summary>
    private IEnumerator FecthJsonForNewAdsequence()
    {
        if (!string.IsNullOrEmpty(JsonAddress))
        {
            var _www = new WWW(JsonAddress);
            // Waits one frame at a time until the request completes.
            while (!_www.isDone)
            {
                yield return null;
            }

            // An empty error means the download succeeded. A failed download is only logged, and
            // initialize still runs after it.
            if (string.IsNullOrEmpty(_www.error))
            {
                try
                {
                    Gameslist = JsonUtility.FromJson<AllGamesData>(_www.text);
                    var bundleId = Application.identifier;
                    // The server list replaces the Inspector sequences only when this app's bundle
                    // id is listed. Otherwise, or when the JSON can't be read, they are kept.
                    for (int i = 0; i < Gameslist.AllBundleIds.Length; i++ )
                    {
                        if (bundleId == Gameslist.AllBundleIds[i])
                        {
                            adSequences = Gameslist.Adsequence;
                            Debug.Log("Ad Sequence override from + " + JsonAddress);
                            break;
                        }

                    }
                }
                catch (Exception e)
                {
                    // An exception anywhere in the try, including in the bundle-id loop, is logged
                    // here and initialize still runs below.
                    Debug.Log("Error in Reading Json :  " + e.Message);
                }
                initialize();
                // Ends the coroutine here so the initialize calls further down are not reached a
                // second time.
                yield break;

            }
            Debug.Log("Error in Fetching Json :  " + _www.error);
            initialize();
            yield break;
        }
        // With no JsonAddress set, networks start straight away from the Inspector sequences.
        initialize();
        yield return null;


    }

    void Awake() {
        // Recorded before the coroutine starts, because initialize builds the rate-us links from
        // it.
        bundleIdentifier = Application.identifier;
        // Instance may already have found this object before its Awake ran.
        if (_instance == null || _instance == this) {
			_instance = this;
            StartCoroutine(FecthJsonForNewAdsequence());
            // Keeps this object across scene loads; only the instance that claimed _instance
            // reaches this call.
            DontDestroyOnLoad(this);
		} else if (this != _instance) {
			// A second ZalrefenSdk removes its whole GameObject, not just the component.
			Destroy(gameObject);
		}
    }

    /// <summary>
    /// Lazy lookup for callers that run before Awake. It finds any ZalrefenSdk in the scene, marks
    /// it to survive scene loads, and returns null when none exists.
    /// </summary>
    public static ZalrefenSdk Instance {
		get { 
			if (_instance == null) {
				_instance = GameObject.FindObjectOfType<ZalrefenSdk>();
				if (_instance && _instance.gameObject) { 
					DontDestroyOnLoad(_instance.gameObject); 
				}
			}
			return _instance;
		}
	}

	public void LogScreen(string title){
		// Records the title as a Unity Analytics custom event with no parameters.
		Analytics.CustomEvent(title);
	}

	public void SetGenderAge(UnityEngine.Analytics.Gender gender,int age){
		Analytics.SetUserGender(gender);
        // The birth year is derived from age as the current calendar year minus age; for example,
        // age 25 gives this year minus 25.
        Analytics.SetUserBirthYear(DateTime.Today.Year - age);
	}

    // Return More FUN URL

    public string MoreFunURL()
    {
        // Null until initialize has run, since only initialize assigns it.
        return moreFunURL;

    }

    // Return Rate Us URL

    public string RateUsURL()
    {
        // Also assigned only by initialize. On Google Play and Amazon it is the store prefix
        // followed by the bundle id.
        return rateUsURL;
    }

    /// <summary>
    /// Runs once. It picks a store branch, creates the cross-promo object, requests the banner if
    /// enabled, then starts every network in every sequence, including both fail-overs. The store
    /// branch must come first, because each start routine reads the runtime ID copies it fills.
    /// </summary>
    void initialize()
    {
        
        if (!initialized)
        {          
            if (androidStore == AndroidStore.Amazon) {    
                    // Unlike the other two branches, this one neither requests a native ad nor
                    // sets the MobVista and Unity Ads IDs.
                    store = "amazon";
                    rateUsURL = amRateUsURL + bundleIdentifier;
                    // More Fun is the Amazon rate-us link with a showAll=1 query parameter
                    // appended.
                    moreFunURL = rateUsURL + "&showAll=1";
                    admobBannerID = amAdmobBannerID;
                    admobInterstitialID = amAdmobInterstitialID;
                    admobHouseInterstitialID = amAdmobHouseInterstitialID;
                    admobRewardedID = amAdmobRewardedID;

                } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
                    // RequestNativeAdvanced chooses the iOS native ID on its own, so calling it
                    // before the IDs below are copied is fine.
                    RequestNativeAdvanced();
                    store = "apple";
                    moreFunURL = aSMoreFunURL;
                    rateUsURL = aSRateUsURL;
                    admobBannerID = aSAdmobBannerID;
                    admobInterstitialID = aSAdmobInterstitialID;
                    admobHouseInterstitialID = aSAdmobHouseInterstitialID;
                    admobRewardedID = aSAdmobRewardedID;

                    MobVistaAppID = asMobVistaAppID;
                    MobVistaApiKey = asMobVistaApiKey;
                    MobVistaInterstitialID = asMobVistaInterstitialID;
                    MobVistaRewardedID = asMobVistaRewardedID;

                    unityAdsID = aSUnityAdsID;

                } else {
               
                // Picks the platform's native ID itself, so it does not depend on the IDs copied
                // after it.
                RequestNativeAdvanced();
                store = "google";             
                     moreFunURL = gpMoreFunURL;
                    // The Google Play rate-us link is the fixed prefix plus the bundle id, while
                    // More Fun comes from the Inspector as entered.
                    rateUsURL = gpRateUsURL + bundleIdentifier;
                    admobBannerID = gpAdmobBannerID;
                    admobInterstitialID = gpAdmobInterstitialID;                  
                    admobHouseInterstitialID = gpAdmobHouseInterstitialID;
                    admobRewardedID = gpAdmobRewardedID;

                    MobVistaAppID = gpMobVistaAppID;
                    MobVistaApiKey = gpMobVistaApiKey;
                    MobVistaInterstitialID = gpMobVistaInterstitialID;
                    MobVistaRewardedID = gpMobVistaRewardedID;
                                  
                    unityAdsID = gpUnityAdsID;

                }                    
                
            

                // The cross-promo object is created before any network starts, so the
                // SABLOINTERSTITIAL path has crossPromo to call. ZalrefenCrossPromo must be
                // assigned in the Inspector.
                GameObject CrossInstance = (GameObject)Instantiate (ZalrefenCrossPromo, Vector3.zero, Quaternion.identity);
                // Parented under the SDK object, so it survives scene loads along with it.
                CrossInstance.transform.SetParent (transform);
                // Searched in children as well, so the CrossPromo component may sit below the
                // prefab root.
                crossPromo = CrossInstance.GetComponentInChildren<CrossPromo>();





            if (admobBanner)
            {
                // Requested before the sequence networks start, using the admobBannerID set by the
                // store branch above.
                initializeAdmobBanner();
            }     
              
            // The AdMob and Unity Ads starts are guarded against repeats. Each MobVista entry,
            // however, re-runs its setup and schedules another delayed request.
            foreach (var seq in adSequences)
            {
                foreach (var network in seq.adSequence)
                {
                   initAdNetwork(network);
                }
                initAdNetwork(seq.failOver);
                initAdNetwork(seq.failOver2);
            }   

            initialized = true;         


        }

    }

    /// <summary>
    /// Dispatches one network to its start routine. EMPTY and SABLOINTERSTITIAL need nothing here;
    /// the cross-promo object already exists by the time this runs.
    /// </summary>
    void initAdNetwork(AdNetwork adNetwork)
    {
        switch (adNetwork)
        {
            case AdNetwork.EMPTY:
                break;
            case AdNetwork.ADMOBINTERSTITIAL:
                initializeAdmobInterstitial();
                break;
            case AdNetwork.ADMOBHOUSEINTERSTITIAL:
                initializeAdmobHouseInterstitial();
                break;
            case AdNetwork.ADMOBREWARDEDVIDEO:
                initializeAdmobRewardedVideo();
                break;
            case AdNetwork.SABLOINTERSTITIAL:
                break;
            // Both Unity Ads entries share a single SDK initialisation.
            case AdNetwork.UnityVideo:
                initializeUnityAds();
                break;
            case AdNetwork.UnityRewardedVideo:
                initializeUnityAds();
                break;

            case AdNetwork.MobvistaINTERSTITIAL:
                
                

                // The app config is shared by both MobVista formats and is done once. If the app
                // ID or key is missing, the ad unit is still set up below.
                if (!mobvista.MobvistaConfigured) {
                    if (!String.IsNullOrEmpty (MobVistaAppID) && !String.IsNullOrEmpty (MobVistaApiKey)) {
                        mobvista.initMobvistaConfig (MobVistaAppID, MobVistaApiKey);
                    } else {
                        Debug.Log ("Mobvista Essentials Missing");        
                    }
                }

                if (!String.IsNullOrEmpty (MobVistaInterstitialID)) {
                    mobvista.initializeMobVistaInterstitial (MobVistaInterstitialID);
                    // The first load is deferred 5 seconds after setup. Invoke finds the method by
                    // its name string, so renaming the method stops this call from reaching it.
                    Invoke ("DelayedMobvistaInterStitailRequest", 5.0f);
                } else {
                    Debug.Log ("Mobvista ID missing");
                }
                break;
            case AdNetwork.MobvistaRewarded:

                if (!mobvista.MobvistaConfigured) {
                    if (!String.IsNullOrEmpty (MobVistaAppID) && !String.IsNullOrEmpty (MobVistaApiKey)) {
                        mobvista.initMobvistaConfig (MobVistaAppID, MobVistaApiKey);
                    } else {
                        Debug.Log ("Mobvista Essentials Missing");        
                    }
                }
            
                if (!String.IsNullOrEmpty(MobVistaRewardedID)) {
                    mobvista.initializeMobVistaRewarded (MobVistaRewardedID);
                    // Same pattern as the interstitial: setup now, first load request 5 seconds
                    // later through Invoke by name.
                    Invoke ("DelayMobvistaRewardedRequest", 5.0f);
                } else {
                    Debug.Log ("Mobvista Rewarded Missing");
                }
                break;
        }
    }


    /// <summary>
    /// Also scheduled after each MobVista interstitial is shown, so the next one loads.
    /// </summary>
    void DelayedMobvistaInterStitailRequest() {
        mobvista.requestMobVistaInterstitial (MobVistaInterstitialID);
        Debug.Log ("Mobvista Reqeusted");
    }

    void DelayMobvistaRewardedRequest() {
        mobvista.requestMobVistaRewarded (MobVistaRewardedID);
    }



    /// <summary>
    /// A sequenceId at or past the array length is ignored with no ad and no fallback.
    /// </summary>
    public void ShowSequence(int sequenceId)
    {
        if((adSequences.Length - 1) >= sequenceId)
        {
            AdSequence seq = adSequences[sequenceId];
            // seq.Count is the rotation cursor. The network at the cursor is taken, and the cursor
            // then advances modulo the rotation length; with three networks, cursor 2 shows index
            // 2 and wraps to 0. When the check below skips the show, the cursor stays where it is.
            currNetwork = seq.adSequence[seq.Count];
            Debug.Log(seq.Count);
            if (!seq.skipFirst || !seq.IsFirst)
            {
                seq.Count = (seq.Count + 1) % seq.adSequence.Length;
                Debug.Log(seq.Count);
                Debug.Log(currNetwork);
                if (!showAdNetwork(currNetwork))
                {

                        // Fallbacks run only when the chosen network reports it could not show.
                        ShowFailover(currNetwork, seq.failOver, seq.failOver2);
                
                }
                else {
                    Debug.Log ("Network Shown Successfully");
                }
            }
        }
    }

    /// <summary>
    /// Returns false only when the chosen network reports nothing to show. EMPTY and
    /// SABLOINTERSTITIAL always count as success, so they never lead to a fallback.
    /// </summary>
    public bool showAdNetwork(AdNetwork currNetwork) {
        bool rtn = true;
        switch (currNetwork)
        {
            case AdNetwork.EMPTY:
            break;
            case AdNetwork.ADMOBINTERSTITIAL:
            rtn = ShowAdmobInterstitial();
            break;
            case AdNetwork.ADMOBHOUSEINTERSTITIAL:
            rtn = ShowAdmobHouseInterstitial();
            break;
            case AdNetwork.ADMOBREWARDEDVIDEO:
            rtn = ShowAdmobRewardedVideo();
            break;
            case AdNetwork.SABLOINTERSTITIAL:
            rtn = showZalrefenInterstitial();
            break;
            case AdNetwork.UnityVideo:
            rtn = ShowUnityAd();
            break;

            case AdNetwork.UnityRewardedVideo:
            rtn = ShowUnityRewardedAd();
            break;

            case AdNetwork.MobvistaINTERSTITIAL:
            Debug.Log ("Looking for MObvista inter");
            rtn = ShowMobVistaInterstitial ();
            break;

            case AdNetwork.MobvistaRewarded:
                Debug.Log ("Looking for MObvista reward");
                rtn = ShowMobVistaRewarded();
                break;


        }
        return rtn;
    }

    /// <summary>
    /// Maps the Inspector size enum onto the matching AdMob AdSize. Only the first call sends a
    /// request, and any later call, such as from ShowBanner, does nothing.
    /// </summary>
    public void initializeAdmobBanner()
    {
        if (!initAdmobBanner)
        {
            switch (admobBannerSize)
            {
                case BannerSize.Banner:
                    adMob.RequestBanner(admobBannerID, AdSize.Banner, admobBannerPosition);
                    break;
                case BannerSize.IABBanner:
                    adMob.RequestBanner(admobBannerID, AdSize.IABBanner, admobBannerPosition);
                    break;
                case BannerSize.Leaderboard:
                    adMob.RequestBanner(admobBannerID, AdSize.Leaderboard, admobBannerPosition);
                    break;
                case BannerSize.MediumRectangle:
                    adMob.RequestBanner(admobBannerID, AdSize.MediumRectangle, admobBannerPosition);
                    break;
                case BannerSize.SmartBanner:
                    adMob.RequestBanner(admobBannerID, AdSize.SmartBanner, admobBannerPosition);
                    break;           
            }           
            initAdmobBanner = true;
        }
    }


    /// <summary>
    /// Always reports success, whatever the cross-promo object does.
    /// </summary>
    bool showZalrefenInterstitial() {
        bool rtn = true;
        crossPromo.showZalrefenAds();
        return rtn;
    }


    void initializeAdmobInterstitial()
    {
        // The flag records that a request was made, whatever its outcome. Reloads after each show
        // come from DelayedAdmobInterstitialReload.
        if (!initAdmobInterstitial)
        {
            adMob.RequestInterstitial(admobInterstitialID);
            initAdmobInterstitial = true;
        }
    }

    void initializeAdmobHouseInterstitial()
    {
        // Same once-only guard as the standard interstitial. Reloads come from
        // DelayedAdmobHouseInterstitialReload.
        if (!initAdmobHouseInterstitial)
        {
            adMob.RequestHouseInterstitial(admobHouseInterstitialID);
            initAdmobHouseInterstitial = true;
        }
    }

    void initializeAdmobRewardedVideo()
    {
        // Once-only first request. ShowAdmobRewardedVideo requests again after every show attempt.
        if (!initAdmobRewarded)
        {
            adMob.RequestRewardBasedVideo(admobRewardedID);
            initAdmobRewarded = true;
        }
    }



    void initializeUnityAds()
    {
        // Checks the Unity Ads SDK's own state rather than a local flag, so repeated calls from
        // both Unity entries start it only once.
        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize(unityAdsID);
        }
    }

    bool ShowAdmobInterstitial()
    {
        bool rtn = true;
        // Returns adMob's own result and, in every case, schedules a fresh request 5 seconds
        // later, whether or not anything was shown.
        rtn = adMob.ShowInterstitial();
        Invoke("DelayedAdmobInterstitialReload", 5f);
        return rtn;
    }

    void DelayedAdmobInterstitialReload()
    {
        adMob.RequestInterstitial(admobInterstitialID);
    }

    bool ShowAdmobHouseInterstitial()
    {
        bool rtn = true;
        rtn = adMob.ShowHouseInterstitial();
        // Reloads 5 seconds later whatever the show result, like the standard interstitial.
        Invoke("DelayedAdmobHouseInterstitialReload", 5f);
        return rtn;
    }

    void DelayedAdmobHouseInterstitialReload()
    {
        adMob.RequestHouseInterstitial(admobHouseInterstitialID);
    }

    /// <summary>
    /// Unlike the interstitials, the next rewarded video is requested at once, after both a show
    /// and a miss.
    /// </summary>
    public bool ShowAdmobRewardedVideo()
    {
        bool rtn = true;
        if (adMob.rewardBasedVideo.IsLoaded())
        {
            adMob.rewardBasedVideo.Show();
        }
        else
        {
            rtn = false;
        }
        adMob.RequestRewardBasedVideo(admobRewardedID);
        return rtn;
    }


   public void HideBanner() {
        // Does nothing until adMob has a banner view.
        if (adMob != null && adMob.bannerView != null) {
            adMob.HideAdmobBanner();
        }
    }

   public void ShowBanner() {
        // Because of the bannerView check, this shows a banner that already exists rather than
        // requesting the first one.
        if (adMob != null && adMob.bannerView != null) {
            initializeAdmobBanner ();
            adMob.ShowAdmobBanner ();
        }
    }


    public bool ShowMobVistaInterstitial() {
        bool rtn = true;
        // Shows only when the wrapper reports a loaded interstitial and then queues the next load
        // in 5 seconds. Otherwise it returns false without requesting.
        if (mobvista.MobvistaInterstitialLoaded) {
            mobvista.showInterstitial (MobVistaInterstitialID);
            Invoke("DelayedMobvistaInterStitailRequest", 5.0f);
        }
        else {
            return false;
        }
        return rtn;
    }

    public bool ShowMobVistaRewarded() {
        bool rtn = true;
        // Same pattern as the MobVista interstitial: show only when loaded, then reload 5 seconds
        // later.
        if (mobvista.MobvistaRewardedLoaded) {
            mobvista.ShowMobVistaRewarded (MobVistaRewardedID);
            Invoke("DelayMobvistaRewardedRequest", 5.0f);
        }
        else {
            return false;
        }
        return rtn;
    }

    /// <summary>
    /// Manual load request for callers outside the sequence flow, using the ID chosen by
    /// initialize.
    /// </summary>
    public void RequestMobVistaInterstitial() {
        mobvista.requestMobVistaInterstitial (MobVistaInterstitialID);
    }

    public void RequestMobVistaRewarded() {
        mobvista.requestMobVistaRewarded(MobVistaRewardedID);
    }

    public bool ShowUnityAd()
    {
        bool rtn = true;
        // Uses the Unity Ads placement named video. Only its readiness decides the return value;
        // the outcome of the ad itself is not observed.
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
        else
        {
            rtn = false;
        }
        Debug.Log("Unity ID: " + unityAdsID);
        return rtn;
    }

    /// <summary>
    /// Reports whether the rewardedVideo placement is ready, without showing anything.
    /// </summary>
    public bool isUnityRewardedAvailable()
    {
        bool rtn = true;
        if (Advertisement.IsReady("rewardedVideo"))
        {
            rtn = true;
        }
        else
        {
            rtn = false;
        }
        return rtn;
    }

    public bool ShowUnityRewardedAd()
    {
        bool rtn = true;
        // Readiness decides the return value. The finish, skip or failure arrives later in
        // HandleShowResult.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions()
            {
                resultCallback = HandleShowResult
            };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            rtn = false;
        }
        Debug.Log("Unity ID: " + unityAdsID);
        return rtn;
    }

    /// <summary>
    /// Only logs the outcome; nothing here grants a reward.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// Avoids retrying the network that just failed. If failOver equals current, it goes straight
    /// to failOver2. Otherwise it tries failOver, and tries failOver2 only when that failed and
    /// differs from it. For example, A,A,B shows B, and A,B,B tries B once.
    /// </summary>
    private void ShowFailover(AdNetwork current, AdNetwork failOver, AdNetwork failOver2)
    {
        Debug.Log("Failed: " + current);
        if (current != failOver)
        {
            bool rtn = showAdNetwork(failOver);
            Debug.Log("fail over result " +  rtn);
            if ((failOver != failOver2) && !rtn)
            {
               
                    showAdNetwork(failOver2);
                
            }
        }
        else if (current != failOver2)
        {
            showAdNetwork(failOver2);
        }
    }

    public void RequestNativeAdvanced()
    {
        // Picks the native ID by platform at call time, so it does not depend on the runtime
        // copies set by initialize.
        adMob.RequestNativeAdvanced(Application.platform == RuntimePlatform.IPhonePlayer ? aSNativeAdvancedID : gpNativeAdvancedID);
                    

    }

    public void  RequestNativeAdvancedDelayed(){
        // Invoke finds RequestNativeAdvanced by name and runs it 2 seconds later.
        Invoke("RequestNativeAdvanced", 2.0f);
    }
    /// <summary>
    /// Polls adMob's load flags each frame and copies native ad assets inside Update. The
    /// app-install flag is cleared before copying and the content flag after; both are false again
    /// once their copy finishes.
    /// </summary>
    public void Update()
    {
        if (adMob.appInstallAdLoaded)
        {
            adMob.appInstallAdLoaded = false;
            GetAppInstallData();                  
            
        }
        if (adMob.contentAdLoaded)
        {
            
            GetContentAdData();
            adMob.contentAdLoaded = false;
            
            
        }
    }




    /// <summary>
    /// Copies each asset of the loaded app-install ad into appInstallAdStorage, then sets
    /// NativeAppInstallAdReady. Nothing in this class clears that flag again.
    /// </summary>
    public void GetAppInstallData()
    {
        if(UnityEngine.Debug.isDebugBuild)Debug.Log("Geting Data From The AppInstallAd Started:   " + Time.realtimeSinceStartup);
        nativeappinstalltemp = adMob.appInstallAd;
        appInstallAdStorage.AdchoicesIcon = nativeappinstalltemp.GetAdChoicesLogoTexture();
        appInstallAdStorage.AllTextures = nativeappinstalltemp.GetImageTextures();
        appInstallAdStorage.AppInstallIcon = nativeappinstalltemp.GetIconTexture();
        appInstallAdStorage.AppInstallHeadLineText = nativeappinstalltemp.GetHeadlineText();
        appInstallAdStorage.AppInstallBodyText = nativeappinstalltemp.GetBodyText();
        appInstallAdStorage.AppInstallCallToAction = nativeappinstalltemp.GetCallToActionText();
        appInstallAdStorage.AppInstallPrice = nativeappinstalltemp.GetPrice();
        appInstallAdStorage.AppInstallStore = nativeappinstalltemp.GetStore();
        if(UnityEngine.Debug.isDebugBuild)Debug.Log("Geting Data From The Ad Ended:   " + Time.realtimeSinceStartup);
        if(UnityEngine.Debug.isDebugBuild)Debug.Log("All Data Fetched and Loaded, Ready To Transfer. AppInstall Ad");

        NativeAppInstallAdReady = true;
    }

    /// <summary>
    /// Copies each asset of the loaded content ad into contentAdStorage, then sets
    /// NativeContentAdReady. This class never clears that flag.
    /// </summary>
    public void GetContentAdData()
    {
        nativecontentadtemp = adMob.contentAd;
        if(UnityEngine.Debug.isDebugBuild) Debug.Log("Geting Data From The ContentAd Started:   " + Time.realtimeSinceStartup);
        contentAdStorage.AdChoicesLogo = nativecontentadtemp.GetAdChoicesLogoTexture();
        contentAdStorage.AdvertiserText = nativecontentadtemp.GetAdvertiserText();
        contentAdStorage.BodyText = nativecontentadtemp.GetBodyText();
        contentAdStorage.CallToActionText = nativecontentadtemp.GetCallToActionText();
        contentAdStorage.HeadlineText = nativecontentadtemp.GetHeadlineText();
        contentAdStorage.ImageTextures = nativecontentadtemp.GetImageTextures();
        contentAdStorage.LogoTexture = nativecontentadtemp.GetLogoTexture();
        if(UnityEngine.Debug.isDebugBuild)Debug.Log("Geting Data From The ContentAd Ended:   " + Time.realtimeSinceStartup);
        if(UnityEngine.Debug.isDebugBuild)Debug.Log("All Data Fetched and Loaded, Ready To Transfer. ContentAd");
        NativeContentAdReady = true;
    }

    
    #region WAIT FOR DATA AND RETURN IT

    /// <summary>
    /// Public but hidden in the Inspector. Other scripts read these once the matching Ready flag is
    /// true.
    /// </summary>
    [HideInInspector]
    public AppInstallThings appInstallAdStorage;
    [HideInInspector]
    public ContentAdThings contentAdStorage;

    /// <summary>
    /// Hold the most recent native ads taken from adMob, which the copy methods read their assets
    /// from.
    /// </summary>
    [HideInInspector]
    public NativeAppInstallAd nativeappinstalltemp;
    [HideInInspector]
    public NativeContentAd nativecontentadtemp;

    /// <summary>
    /// Set to true by the copy methods once every asset has been stored.
    /// </summary>
    [HideInInspector]
    public bool NativeAppInstallAdReady, NativeContentAdReady;

    #endregion
}
