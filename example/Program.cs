// The start: plays Unity's part for one scene built in code, runs frames and ends. What the
// scripts log shows what happened.
using ControlFreak2;
using GoogleMobileAds.Api;
using UnityEngine;

// These are set before ExampleScene.Sdk activates the SDK object, so anything its Awake reads of
// them is already in place.
Application.identifier = "com.example.runner";
Application.platform = RuntimePlatform.Android;
Debug.isDebugBuild = false;
// Each frame is half a second of Host time. Callbacks that a service queued run at the start of
// the following frame, so an ad asked for in one frame is answered in the next.
void Frames(int count) { for (int i = 0; i < count; i++) Host.Frame(0.5f); }

Debug.Log("--- SDK start-up");
// This is the one native ad the loader can be served. Once taken, it leaves Fill, so any later
// native load fails with "No fill".
AdLoader.Fill.Add(new NativeAppInstallAd
{
    Headline = "Castle Builder: raise your walls before nightfall",
    Body = "Build, defend and trade in a kingdom of your own.",
    CallToAction = "Install", Price = "Free", Store = "Google Play",
    Icon = new Texture2D(128, 128), AdChoicesLogo = new Texture2D(16, 16),
    Images = { new Texture2D(1200, 627) }
});
var sdk = ExampleScene.Sdk(s =>
{
    s.admobBanner = true;
    s.admobBannerPosition = AdPosition.Bottom;
    s.gpMoreFunURL = "https://play.google.com/store/apps/developer?id=Example";
    s.gpAdmobBannerID = "banner-unit";
    s.gpAdmobInterstitialID = "interstitial-unit";
    s.gpUnityAdsID = "1234567";
    s.gpNativeAdvancedID = "native-unit";
    s.adSequences = new[]
    {
        new AdSequence { skipFirst = false, adSequence = new[] { AdNetwork.ADMOBINTERSTITIAL, AdNetwork.UnityVideo } },
        // No rewarded unit is set, so the video never loads and the fallbacks take over.
        new AdSequence { skipFirst = false, adSequence = new[] { AdNetwork.ADMOBREWARDEDVIDEO },
            failOver = AdNetwork.SABLOINTERSTITIAL, failOver2 = AdNetwork.UnityVideo }
    };
});
var loader = ExampleScene.NativeLoader();
// Three frames let the new objects start and any loads they ask for be answered before the banner
// and the layout are used.
Frames(3);
sdk.ShowBanner();
Debug.Log("--- Native ad shown by the loader: \"" + loader.AppInstallHeadLineText.text + "\", layout active: " + loader.AppInstallParentGameObject.activeSelf);

Debug.Log("--- Sequence 0, twice");
sdk.ShowSequence(0);
// Two frames deliver the show's opening and closed events, and the answer to any load they start,
// before the sequence is asked for again.
Frames(2);
sdk.ShowSequence(0);
Frames(2);
Debug.Log("--- Sequence 1: its rewarded video is not ready");
sdk.ShowSequence(1);
Frames(2);
Debug.Log("--- More fun: " + sdk.MoreFunURL() + "  Rate us: " + sdk.RateUsURL());

Debug.Log("--- A character swims through a pool");
var player = ExampleScene.Character(3f);
var pool = ExampleScene.Zone("Pool");
// The axis is set before the frame, so any Update in it reads full forward input.
CF2Input.SetAxis("Vertical", 1f);
Frames(1);
// No physics runs here, so the trigger messages are sent by hand, enter before stay.
player.gameObject.SendMessage("OnTriggerEnter", pool);
player.gameObject.SendMessage("OnTriggerStay", pool);
Debug.Log("--- Swimming: " + player.CharactorAnim.GetBool("Swimming") + ", running speed " + player.Character.GetComponent<Invector.vCharacterController.vThirdPersonController>().freeSpeed.runningSpeed);
player.gameObject.SendMessage("OnTriggerExit", pool);
Frames(1);
Debug.Log("--- Out of the pool: running speed " + player.Character.GetComponent<Invector.vCharacterController.vThirdPersonController>().freeSpeed.runningSpeed);
