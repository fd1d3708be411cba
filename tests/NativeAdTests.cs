/*
 * Checks how native ads reach the scene's native ad loader. A test queues ads in AdLoader.Fill,
 * builds the SDK with a native unit id, runs frames and then reads the loader's texts, images,
 * visible layout and the ad's Registered objects. With nothing queued, the load fails with No
 * fill.
 */
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NativeAdTests : SceneTest
{
    static ZalrefenSdk Sdk() => ExampleScene.Sdk(s => s.gpNativeAdvancedID = "native-unit");

    /// <summary>
    /// A string of a's of the given length, for finding where texts are cut.
    /// </summary>
    static string Text(int length) => new string('a', length);

    [Fact]
    public void AnAppInstallAdReachesTheLoadersLayout()
    {
        var image = new Texture2D(1200, 627);
        var ad = new NativeAppInstallAd
        {
            Headline = Text(26), Body = Text(91), CallToAction = "Install", Price = "Free", Store = "Google Play",
            Icon = new Texture2D(64, 64), AdChoicesLogo = new Texture2D(16, 16), Images = { image }
        };
        AdLoader.Fill.Add(ad);
        Sdk();
        var loader = ExampleScene.NativeLoader();
        loader.appInstallImages.Add((GameObject)Object.Instantiate(loader.appInstallImages[0], Vector3.zero, Quaternion.identity));
        Frames(2);

        // A 26-character headline becomes 25 plus "..." and a 91-character body becomes 90 plus
        // "...".
        Assert.Equal(Text(25) + "...", loader.AppInstallHeadLineText.text);
        Assert.Equal(Text(90) + "...", loader.AppInstallBodyText.text);
        Assert.Equal("Free", loader.AppInstallPrice.text);
        Assert.Equal("Google Play", loader.AppInstallStore.text);
        Assert.Equal("Install", loader.AppInstallCallToAction.text);
        Assert.Same(ad.Icon, loader.AppInstallIcon.texture);
        Assert.Same(ad.AdChoicesLogo, loader.AppInstallAdchoicesLogo.texture);
        var sprite = loader.appInstallImages[0].GetComponent<Image>().sprite;
        Assert.Same(image, sprite.texture);
        Assert.Equal(1200, sprite.rect.width);
        // The app install ad registers eight objects, the headline among them under the key
        // Headline.
        Assert.Equal(8, ad.Registered.Count);
        Assert.Same(loader.AppInstallHeadLineText.gameObject, ad.Registered["Headline"]);
        Assert.True(loader.AppInstallParentGameObject.activeSelf);
        Assert.False(loader.ContentParentGameObject.activeSelf);
    }

    [Fact]
    public void AContentAdReachesTheLoadersLayoutWithTextsCutPastTheirBounds()
    {
        var ad = new NativeContentAd
        {
            Headline = Text(25), Body = Text(90), Advertiser = Text(16), CallToAction = "Open",
            Logo = new Texture2D(32, 32), AdChoicesLogo = new Texture2D(16, 16), Images = { new Texture2D(600, 314) }
        };
        AdLoader.Fill.Add(ad);
        Sdk();
        var loader = ExampleScene.NativeLoader();
        loader.contentAdImages.Add((GameObject)Object.Instantiate(loader.contentAdImages[0], Vector3.zero, Quaternion.identity));
        Frames(2);

        // At exactly 25 and 90 characters nothing is cut, while the 16-character advertiser
        // becomes 15 plus "...".
        Assert.Equal(Text(25), loader.ContentAdHeadingText.text);
        Assert.Equal(Text(90), loader.ContentAdBodyText.text);
        Assert.Equal(Text(15) + "...", loader.ContentAdAdvertiserText.text);
        Assert.Equal("Open", loader.ContentAdCalltoActionText.text);
        Assert.Same(ad.Images[0], loader.contentAdImages[0].GetComponent<Image>().sprite.texture);
        // A content ad registers six objects, two fewer than an app install ad.
        Assert.Equal(6, ad.Registered.Count);
        Assert.True(loader.ContentParentGameObject.activeSelf);
    }

    [Fact]
    public void ALoaderShowsOneAdAndDisablingItAsksForTheNextTwoSecondsLater()
    {
        AdLoader.Fill.Add(new NativeAppInstallAd { Headline = "First", Body = "", Images = { new Texture2D(8, 8) } });
        AdLoader.Fill.Add(new NativeContentAd { Headline = "Second", Body = "", Advertiser = "", Images = { new Texture2D(8, 8) } });
        var sdk = Sdk();
        var loader = ExampleScene.NativeLoader();
        Frames(2);

        // Disabling the loader asks for the next ad: after 4 frames (2 s) it is not ready, after a
        // fifth (2.5 s) it is. Re-enabling keeps the first app install ad on screen.
        loader.enabled = false;
        Frames(4);
        Assert.False(sdk.NativeContentAdReady);
        Frames(1);
        Assert.True(sdk.NativeContentAdReady);
        loader.enabled = true;
        Frames(1);
        Assert.False(loader.ContentParentGameObject.activeSelf);
        Assert.Equal("First", loader.AppInstallHeadLineText.text);
    }

    [Fact]
    public void AFailedLoadClearsBothFlags()
    {
        // Both loaded flags are set beforehand so the failed load can be seen clearing them.
        var sdk = Sdk();
        sdk.adMob.appInstallAdLoaded = true;
        sdk.adMob.contentAdLoaded = true;
        Frames(1);

        Assert.Contains("Native ad failed to load: No fill", Log);
        Assert.False(sdk.adMob.appInstallAdLoaded || sdk.adMob.contentAdLoaded);
        Assert.False(sdk.NativeAppInstallAdReady || sdk.NativeContentAdReady);
    }
}
