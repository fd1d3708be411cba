/*
 * Checks ZalrefenSdk's start-up: which store ids and URLs it takes for the platform, which
 * networks it starts from the sequences, and how Instance behaves when read early or when a second
 * SDK appears.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class SdkStartTests : SceneTest
{
    [Fact]
    public void StartUpCopiesTheGooglePlayIdsAndStartsEachNamedNetworkOnce()
    {
        // A queued native ad lets the native load succeed at start.
        AdLoader.Fill.Add(new NativeAppInstallAd { Headline = "Castle", Body = "Build", Images = { new Texture2D(8, 8) } });
        var sdk = ExampleScene.Sdk(s =>
        {
            s.gpMoreFunURL = "https://more.example/fun";
            s.admobBanner = true;
            s.gpAdmobBannerID = "banner-unit";
            s.gpAdmobInterstitialID = "interstitial-unit";
            s.gpAdmobHouseInterstitialID = "house-unit";
            s.gpAdmobRewardedID = "rewarded-unit";
            s.gpUnityAdsID = "1234567";
            s.gpNativeAdvancedID = "native-unit";
            // ADMOBINTERSTITIAL is named in both sequences, yet the log must show only two
            // interstitial loads: the regular one and the house fallback.
            s.adSequences = new[]
            {
                new AdSequence { adSequence = new[] { AdNetwork.ADMOBINTERSTITIAL, AdNetwork.MobvistaRewarded }, failOver = AdNetwork.ADMOBHOUSEINTERSTITIAL, failOver2 = AdNetwork.UnityVideo },
                new AdSequence { adSequence = new[] { AdNetwork.ADMOBINTERSTITIAL, AdNetwork.UnityRewardedVideo }, failOver = AdNetwork.ADMOBREWARDEDVIDEO }
            };
        });
        Frames(1);

        // Built from Application.identifier, which SceneTest sets to com.example.runner.
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.runner", sdk.RateUsURL());
        Assert.Equal("https://more.example/fun", sdk.MoreFunURL());
        var crossPromo = sdk.gameObject.GetComponentInChildren<CrossPromo>();
        Assert.NotSame(sdk.ZalrefenCrossPromo.GetComponent<CrossPromo>().promoPanel, crossPromo.promoPanel);
        Assert.False(crossPromo.promoPanel.activeSelf);
        Assert.NotNull(sdk.adMob.bannerView);
        Assert.Equal(2, Count("Sdk Interstitial Loaded"));
        Assert.True(sdk.adMob.rewardBasedVideo.IsLoaded());
        Assert.True(Advertisement.isInitialized);
        Assert.Contains("Mobvista Configured", Log);
        Assert.True(sdk.NativeAppInstallAdReady);
    }

    [Fact]
    public void OnIosStartUpCopiesTheAppleStoreIds()
    {
        // On iPhone the aS fields win, although the Google Play interstitial id is set too.
        Application.platform = RuntimePlatform.IPhonePlayer;
        var sdk = ExampleScene.Sdk(s =>
        {
            s.aSRateUsURL = "https://apps.example/rate";
            s.gpAdmobInterstitialID = "interstitial-unit";
            s.aSAdmobInterstitialID = "ios-interstitial-unit";
            s.adSequences = new[] { new AdSequence { skipFirst = false, adSequence = new[] { AdNetwork.ADMOBINTERSTITIAL } } };
        });
        Frames(1);
        sdk.ShowSequence(0);

        Assert.Equal("https://apps.example/rate", sdk.RateUsURL());
        Assert.Contains("Google Mobile Ads displays an interstitial ios-interstitial-unit", Log);
    }

    /// <summary>Reads ZalrefenSdk.Instance in its Awake, as another script may.</summary>
    class ReadsTheSdkInAwake : MonoBehaviour
    {
        /// <summary>
        /// The reader is the first child of an inactive scene, so on activation it can read
        /// Instance before the SDK's own Awake. The test below checks that the SDK still starts.
        /// </summary>
        void Awake() => ZalrefenSdk.Instance.ToString();
    }

    [Fact]
    public void AnSdkFoundThroughInstanceBeforeItsAwakeStillStarts()
    {
        var scene = new GameObject("Scene");
        scene.SetActive(false);
        var reader = new GameObject("Reader");
        reader.transform.SetParent(scene.transform);
        reader.AddComponent<ReadsTheSdkInAwake>();
        var sdk = ExampleScene.Sdk(s => s.transform.SetParent(scene.transform));
        scene.SetActive(true);
        Frames(1);

        Assert.Same(sdk, ZalrefenSdk.Instance);
        Assert.NotNull(sdk.RateUsURL());
    }

    [Fact]
    public void ASecondSdkDestroysItsOwnObject()
    {
        var first = ExampleScene.Sdk(s => { });
        var second = ExampleScene.Sdk(s => { });

        // A destroyed object compares equal to null; the first SDK stays Instance.
        Assert.True(second.gameObject == null);
        Assert.Same(first, ZalrefenSdk.Instance);
    }
}
