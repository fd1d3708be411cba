/*
 * Checks that ZalrefenServerAds, once in a scene, reads the served game list, moves its static
 * pickGame within the count and turns adsEnabling off only when the picked game lists this app
 * with adsEnabled false. Each test serves a page through Run, then waits frames for pickGame or
 * the log to change.
 */
using Xunit;
using UnityEngine;

public class ServerAdsTests : SceneTest
{
    const string Url = "http://promo.example/ads/ios_ads_settings.xml";

    static string Xml(int count, string adsEnabled) =>
        "<games><count id=\"" + count + "\"/>" +
        "<game id=\"1\"><bundleId>com.other.game</bundleId><adsEnabled>false</adsEnabled></game>" +
        "<game id=\"2\"><bundleId>com.example.runner, com.example.runner.lite</bundleId><adsEnabled>" + adsEnabled + "</adsEnabled></game></games>";

    static ZalrefenServerAds Run(string xml, double pickGame, bool adsEnabling)
    {
        // A null xml removes the page, so the download fails as the 404 test expects.
        if (xml == null) LocalServer.Pages.Remove(Url);
        else LocalServer.Pages[Url] = xml;
        // pickGame is static, so each run resets it before the component starts.
        ZalrefenServerAds.pickGame = pickGame;
        var serverAds = new GameObject("ServerAds").AddComponent<ZalrefenServerAds>();
        serverAds.adsEnabling = adsEnabling;
        return serverAds;
    }

    [Fact]
    public void ThePickedGameOfThisAppTurnsAdsOff()
    {
        var serverAds = Run(Xml(3, "false"), 0, true);
        FramesUntil(() => ZalrefenServerAds.pickGame != 0);

        Assert.False(serverAds.adsEnabling);
        Assert.Equal(2, ZalrefenServerAds.pickGame);
    }

    [Theory]
    [InlineData(3, "yes", 0, false, true, 2)]
    [InlineData(1, "false", 0, false, true, 1)]
    [InlineData(2, "false", 1, true, false, 2)]
    public void TheCountCapsTheRotationAndOnlyFalseTurnsAdsOff(int count, string adsEnabled, double pickGame, bool before, bool after, double pickedLast)
    {
        var serverAds = Run(Xml(count, adsEnabled), pickGame, before);
        // A changed pickGame shows the list was handled; in the second row, count 1 caps the pick
        // at game 1.
        FramesUntil(() => ZalrefenServerAds.pickGame != pickGame);

        Assert.Equal(after, serverAds.adsEnabling);
        Assert.Equal(pickedLast, ZalrefenServerAds.pickGame);
    }

    [Fact]
    public void AFailedDownloadIsLoggedAndChangesNothing()
    {
        var serverAds = Run(null, 0, true);
        FramesUntil(() => Log.Contains("ERROR"));

        Assert.Contains("Zalrefen icon ERROR: 404 Not Found", Log);
        Assert.True(serverAds.adsEnabling);
        Assert.Equal(0, ZalrefenServerAds.pickGame);
    }
}
