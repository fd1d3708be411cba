/*
 * Drives the ad side of ZalrefenSdk through scenes built by ExampleScene. Each test sets inspector
 * fields, runs frames through the host, calls the SDK and then asserts on its state or on the
 * captured log. The server tests feed a JsonGenerator's output to LocalServer, so the SDK's
 * download reaches it. Frames stand for time: 0.5 s each unless a test passes its own step.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests : SceneTest
{
    /// <summary>
    /// skipFirst is off, so the first call already shows. failOver is tried when a network fails,
    /// and failOver2 after it, as the failover test below expects.
    /// </summary>
    static AdSequence Sequence(AdNetwork failOver, AdNetwork failOver2, params AdNetwork[] networks) =>
        new AdSequence { skipFirst = false, adSequence = networks, failOver = failOver, failOver2 = failOver2 };

    static ZalrefenSdk Sdk(params AdSequence[] sequences) => ExampleScene.Sdk(s =>
    {
        s.gpAdmobInterstitialID = "interstitial-unit";
        s.gpAdmobHouseInterstitialID = "house-unit";
        s.gpAdmobRewardedID = "rewarded-unit";
        s.gpUnityAdsID = "1234567";
        s.adSequences = sequences;
    });

    /// <summary>
    /// The CrossPromo among the SDK's own children, not the one on ZalrefenCrossPromo.
    /// </summary>
    static GameObject PromoPanel(ZalrefenSdk sdk) => sdk.gameObject.GetComponentInChildren<CrossPromo>().promoPanel;

    /// <summary>
    /// One sequence shows SABLOINTERSTITIAL and falls back to UnityVideo, so a replaced sequence
    /// can be told apart from the inspector's UnityVideo one in SdkFromServer.
    /// </summary>
    static JsonGenerator Generator(params string[] bundleIds)
    {
        var generator = new GameObject("JsonGenerator").AddComponent<JsonGenerator>();
        generator.GamesList = new AllGamesData { AllBundleIds = bundleIds, Adsequence = new[] { Sequence(AdNetwork.UnityVideo, AdNetwork.EMPTY, AdNetwork.SABLOINTERSTITIAL) } };
        return generator;
    }

    /// <summary>
    /// Waits in real time for the download: at most 500 frames of 0.02 s, each followed by a 10 ms
    /// sleep, so about five seconds. It stops as soon as RateUsURL is no longer null.
    /// </summary>
    ZalrefenSdk SdkFromServer(string path)
    {
        var sdk = ExampleScene.Sdk(s =>
        {
            s.JsonAddress = LocalServer.Address + path;
            s.adSequences = new[] { Sequence(AdNetwork.EMPTY, AdNetwork.EMPTY, AdNetwork.UnityVideo) };
        });
        FramesUntil(() => sdk.RateUsURL() != null);
        return sdk;
    }

    [Fact]
    public void TheServerSequencesReplaceTheInspectorOnesForAListedBundleId()
    {
        var generator = Generator("com.other.game", "com.example.runner");
        generator.GenerateJson();
        // Pages are keyed by full URL, because LocalServer puts its Address in front of a request
        // path before the lookup.
        LocalServer.Pages[LocalServer.Address + "/games.json"] = generator.JsonString;

        var sdk = SdkFromServer("/games.json");

        Assert.Equal(AdNetwork.SABLOINTERSTITIAL, sdk.adSequences[0].adSequence[0]);
        Assert.Equal(AdNetwork.UnityVideo, sdk.adSequences[0].failOver);
        Frames(1);
        Assert.Equal(1, Count("Native ad failed to load"));
    }

    [Theory]
    [InlineData("/other-games.json")]
    [InlineData("/missing.json")]
    [InlineData("/error-page.html")]
    public void TheInspectorSequencesStayWithoutAListedBundleIdOrADownload(string path)
    {
        // Three cases keep the inspector sequence: JSON that lists only another bundle id, a path
        // not in Pages (which LocalServer answers with 404), and an HTML page answered with 200.
        var generator = Generator("com.other.game");
        generator.GenerateJson();
        LocalServer.Pages[LocalServer.Address + "/other-games.json"] = generator.JsonString;
        LocalServer.Pages[LocalServer.Address + "/error-page.html"] = "<html>Service unavailable</html>";

        var sdk = SdkFromServer(path);

        Assert.Equal(AdNetwork.UnityVideo, sdk.adSequences[0].adSequence[0]);
        Assert.Equal(path == "/missing.json", Log.Contains("Error in Fetching Json :  404"));
    }

    [Fact]
    public void ASequenceRotatesAndAFailedNetworkFallsBack()
    {
        // No Mobvista ids are set and no frame has run, so MobvistaINTERSTITIAL fails. Only the
        // first fallback's rewardedVideo placement is shown.
        var sdk = Sdk(Sequence(AdNetwork.UnityRewardedVideo, AdNetwork.UnityVideo, AdNetwork.EMPTY, AdNetwork.MobvistaINTERSTITIAL));

        // Count is the next position: after index 0 it is 1, and after index 1 it wraps to 0 in a
        // two-entry sequence.
        sdk.ShowSequence(0);
        Assert.Equal(1, sdk.adSequences[0].Count);
        sdk.ShowSequence(0);
        Assert.Equal(0, sdk.adSequences[0].Count);
        Assert.Contains("Failed: MobvistaINTERSTITIAL", Log);
        Assert.Contains("Unity Ads shows placement rewardedVideo", Log);
        Assert.DoesNotContain("placement video", Log);
    }

    [Fact]
    public void SkipFirstShowsNothingOnTheFirstCallAndAnIdPastTheEndIsIgnored()
    {
        var sequence = Sequence(AdNetwork.EMPTY, AdNetwork.EMPTY, AdNetwork.SABLOINTERSTITIAL);
        sequence.skipFirst = true;
        var sdk = Sdk(sequence);

        // Id 1 is past the end of the single sequence and does nothing. skipFirst swallows the
        // first ShowSequence(0), so only the second opens the panel.
        sdk.ShowSequence(1);
        sdk.ShowSequence(0);
        Assert.False(PromoPanel(sdk).activeSelf);
        sdk.ShowSequence(0);
        Assert.True(PromoPanel(sdk).activeSelf);
    }

    [Fact]
    public void FailoverTriesTheSecondFallbackWhenTheFirstIsTheFailedNetworkOrDoesNotShow()
    {
        // Without a rewarded id, the AdMob rewarded video fails to load within a frame. Sequence 0
        // falls back to that same failed network, and sequence 1 to UnityVideo, which has no Unity
        // Ads id. In both cases failOver2 shows the cross promo.
        var sdk = ExampleScene.Sdk(s => s.adSequences = new[]
        {
            Sequence(AdNetwork.ADMOBREWARDEDVIDEO, AdNetwork.SABLOINTERSTITIAL, AdNetwork.ADMOBREWARDEDVIDEO),
            Sequence(AdNetwork.UnityVideo, AdNetwork.SABLOINTERSTITIAL, AdNetwork.ADMOBREWARDEDVIDEO)
        });
        Frames(1);
        Assert.Contains("HandleRewardBasedVideoFailedToLoad event received with message: Invalid request: empty ad unit id", Log);

        sdk.ShowSequence(0);
        Assert.Equal(1, Count("Zalrefen cross promo shown"));
        sdk.ShowSequence(1);
        Assert.Equal(2, Count("Zalrefen cross promo shown"));
    }

    [Fact]
    public void TheBannerShowsAtItsSizeAndPositionOnceItExists()
    {
        // Before admobBanner is set and the banner created, ShowBanner and HideBanner log nothing
        // about a banner.
        var sdk = ExampleScene.Sdk(s => { s.gpAdmobBannerID = "banner-unit"; s.admobBannerSize = BannerSize.Leaderboard; });
        sdk.ShowBanner();
        sdk.HideBanner();
        Assert.DoesNotContain("banner", Log);

        sdk.admobBanner = true;
        sdk.initializeAdmobBanner();
        Frames(1);
        sdk.ShowBanner();
        sdk.HideBanner();
        Assert.Contains("displays a Leaderboard banner at Top banner-unit", Log);
        Assert.Contains("hides the banner banner-unit", Log);
    }

    [Fact]
    public void InterstitialsAreShownWhenLoadedAndReloadedFiveSecondsLater()
    {
        // The first show uses ADMOBINTERSTITIAL and the second ADMOBHOUSEINTERSTITIAL, which is
        // why house-unit is displayed.
        var sdk = Sdk(Sequence(AdNetwork.EMPTY, AdNetwork.EMPTY, AdNetwork.ADMOBINTERSTITIAL, AdNetwork.ADMOBHOUSEINTERSTITIAL));
        Frames(1);
        Assert.Equal(InterstitalState.Loaded, sdk.DoneWithAds);

        sdk.ShowSequence(0);
        sdk.ShowSequence(0);
        Frames(1);
        Assert.Equal(InterstitalState.Closed, sdk.DoneWithAds);
        Assert.Contains("Interstial is showing sdk", Log);
        Assert.Contains("displays an interstitial house-unit", Log);
        // Counted from the shows, 10 frames (5 s) still find Closed and 12 frames (6 s) find
        // Loaded.
        Frames(9);
        Assert.Equal(InterstitalState.Closed, sdk.DoneWithAds);
        Frames(2);
        Assert.Equal(InterstitalState.Loaded, sdk.DoneWithAds);
    }

    [Fact]
    public void AnInterstitialThatFailsToLoadIsNotLoaded()
    {
        // With no interstitial id, the load fails in the first frame and replaces the preset
        // Loaded with NotLoaded.
        var sdk = ExampleScene.Sdk(s => s.adSequences = new[] { Sequence(AdNetwork.EMPTY, AdNetwork.EMPTY, AdNetwork.ADMOBINTERSTITIAL) });
        sdk.DoneWithAds = InterstitalState.Loaded;
        Frames(1);

        Assert.Equal(InterstitalState.NotLoaded, sdk.DoneWithAds);
        sdk.ShowSequence(0);
        Assert.Contains("Failed: ADMOBINTERSTITIAL", Log);
    }

    [Fact]
    public void ARewardedVideoIsShownAndRequestedAgain()
    {
        var sdk = Sdk(Sequence(AdNetwork.EMPTY, AdNetwork.EMPTY, AdNetwork.ADMOBREWARDEDVIDEO));
        Frames(1);

        // After a frame, the reward event is logged and a new video is loaded again.
        Assert.True(sdk.ShowAdmobRewardedVideo());
        Frames(1);
        Assert.Contains("HandleRewardBasedVideoRewarded event received for 1 reward", Log);
        Assert.True(sdk.adMob.rewardBasedVideo.IsLoaded());
    }

    [Fact]
    public void UnityAdsShowTheReadyPlacementAndLogTheRewardedResult()
    {
        var sdk = Sdk(Sequence(AdNetwork.EMPTY, AdNetwork.EMPTY, AdNetwork.UnityRewardedVideo));

        Assert.True(sdk.isUnityRewardedAvailable());
        sdk.ShowSequence(0);
        Frames(1);
        Assert.Contains("The ad was successfully shown.", Log);
    }

    [Fact]
    public void MobvistaAdsAreRequestedFiveSecondsAfterStartAndAfterEachShow()
    {
        // A show before any frame fails, and 11 frames (5.5 s) pass the five-second start delay.
        // After the shows, the video is not ready until 10 more frames (5 s). Each explicit
        // Request call then adds exactly one request line.
        var sdk = ExampleScene.Sdk(s =>
        {
            s.gpMobVistaInterstitialID = "inter-unit";
            s.gpMobVistaRewardedID = "video-unit";
            s.adSequences = new[] { Sequence(AdNetwork.EMPTY, AdNetwork.EMPTY, AdNetwork.MobvistaINTERSTITIAL, AdNetwork.MobvistaRewarded) };
        });
        sdk.ShowSequence(0);
        Assert.Contains("Failed: MobvistaINTERSTITIAL", Log);
        Frames(11);

        sdk.ShowSequence(0);
        sdk.ShowSequence(0);
        Frames(1);
        Assert.Contains("Mobvista displays interstitial inter-unit", Log);
        Assert.Contains("Mobvista displays rewarded video video-unit", Log);
        Assert.False(Mobvista.isVideoReadyToPlay("video-unit"));
        Frames(10);
        Assert.True(Mobvista.isVideoReadyToPlay("video-unit"));
        int requests = Count("Requesting mobvista Interstitail  ID is : inter-unit") + Count("Requesting MobvistaReward ID : video-unit");
        sdk.RequestMobVistaInterstitial();
        sdk.RequestMobVistaRewarded();
        Assert.Equal(requests + 2, Count("Requesting mobvista Interstitail  ID is : inter-unit") + Count("Requesting MobvistaReward ID : video-unit"));
    }

    [Fact]
    public void MissingMobvistaIdsAreLogged()
    {
        ExampleScene.Sdk(s =>
        {
            s.gpMobVistaAppID = "";
            s.gpMobVistaInterstitialID = "";
            s.gpMobVistaRewardedID = "";
            s.adSequences = new[] { Sequence(AdNetwork.EMPTY, AdNetwork.EMPTY, AdNetwork.MobvistaINTERSTITIAL, AdNetwork.MobvistaRewarded) };
        });

        Assert.Contains("Mobvista Essentials Missing", Log);
        Assert.Contains("Mobvista ID missing", Log);
        Assert.Contains("Mobvista Rewarded Missing", Log);
    }

    [Fact]
    public void TheCrossPromoInterstitialShowsItsPanel()
    {
        var sdk = Sdk(Sequence(AdNetwork.EMPTY, AdNetwork.EMPTY, AdNetwork.SABLOINTERSTITIAL));

        sdk.ShowSequence(0);
        Assert.True(PromoPanel(sdk).activeSelf);
        Assert.False(sdk.ZalrefenCrossPromo.GetComponent<CrossPromo>().promoPanel.activeSelf);
    }

    [Fact]
    public void ScreensAndGenderAgeGoToAnalytics()
    {
        // The birth year is today's year minus the age; month and day play no part.
        var sdk = Sdk();
        sdk.LogScreen("Main Menu");
        sdk.SetGenderAge(UnityEngine.Analytics.Gender.Female, 30);

        Assert.Contains("Analytics event: Main Menu", Log);
        Assert.Contains("Analytics user gender: Female", Log);
        Assert.Contains("Analytics user birth year: " + (DateTime.Today.Year - 30), Log);
    }

    [Fact]
    public void TheOlderMobvistaBehaviourShowsAdsAfterStart()
    {
        // The old behaviour uses ids set in its own code. A rewarded video shown before the
        // request and a frame shows nothing. After the frame both ads display, and clearing the
        // cache leaves the video not ready.
        var old = new GameObject("Mobvista").AddComponent<MobvistaZalrefenOld>();
        Frames(1);
        old.initializeInterstitial();
        old.requestInterstitial();
        old.initRewardedVideo();
        old.showRewardedVideo();
        old.requestRewardedVideo();
        Frames(1);
        old.showInterstitial();
        Assert.DoesNotContain("rewarded video", Log);
        old.showRewardedVideo();
        old.clearCacheRewardedVideo();

        Assert.Contains("Mobvista displays interstitial 34022", Log);
        Assert.Contains("Mobvista displays rewarded video 34024", Log);
        Assert.False(Mobvista.isVideoReadyToPlay("34024"));
    }

    [Fact]
    public void TheGeneratorGivesTheJsonOfItsData()
    {
        var generator = Generator("com.example.runner");
        generator.GenerateJson();

        Assert.True(generator.DataisPresent());
        Assert.Equal(generator.JsonString, generator.FetchJson());
        Assert.Equal("{\"Adsequence\":[{\"failOver\":5,\"failOver2\":0,\"skipFirst\":false,\"adSequence\":[4]}],\"AllBundleIds\":[\"com.example.runner\"]}", generator.JsonString);
    }

    [Fact]
    public void AGeneratorWithAnEmptyArrayLogsAnError()
    {
        // An empty bundle id list counts as no data, so FetchJson logs the error and returns a
        // fixed string instead of JSON.
        var generator = Generator();

        Assert.False(generator.DataisPresent());
        Assert.Equal("abc", generator.FetchJson());
        Assert.Contains("Error: NO Data in the Inspector window, Failed to Fetch", Log);
    }
}
