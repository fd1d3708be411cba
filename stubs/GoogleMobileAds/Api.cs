// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no ad service is asked. A load
// with an empty unit id fails, any other loads; native ads are the ones the host serves. Events
// come on a later frame, never inside the call that asked, as the SDK's do.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        readonly string name;
        AdSize(string name) { this.name = name; }
        public override string ToString() => name;

        public static readonly AdSize Banner = new AdSize("Banner"), IABBanner = new AdSize("IABBanner"),
            Leaderboard = new AdSize("Leaderboard"), MediumRectangle = new AdSize("MediumRectangle"), SmartBanner = new AdSize("SmartBanner");
    }

    public enum AdPosition { Top, Bottom }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    /// <summary>What the banner, interstitial and rewarded video share here.</summary>
    public abstract class StandInAd
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        protected string unitId;
        bool loaded;

        public bool IsLoaded() => loaded;

        protected void Load(string adUnitId)
        {
            unitId = adUnitId;
            Host.Later(() =>
            {
                // Only an empty or null unit id fails here. The real service can also fail for
                // network errors or lack of fill, which this stub never reports for these ads.
                if (string.IsNullOrEmpty(adUnitId)) OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Invalid request: empty ad unit id" });
                else { loaded = true; OnAdLoaded?.Invoke(this, EventArgs.Empty); }
            });
        }

        /// <summary>A loaded ad is displayed and used up; opening and closed follow.</summary>
        protected void Present(string what, Action whileOpen = null)
        {
            if (!loaded) return;
            loaded = false;
            // Nothing is displayed but this log. Opening, the rewarded video's events and closed
            // all come together in one later frame, where the real SDK raises closed only when the
            // player dismisses the ad.
            Debug.Log("Google Mobile Ads displays " + what + " " + unitId);
            Host.Later(() =>
            {
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                whileOpen?.Invoke();
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            });
        }
    }

    public class BannerView : StandInAd
    {
        readonly AdSize size;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition adPosition)
        {
            unitId = adUnitId;
            size = adSize;
            position = adPosition;
        }

        public void LoadAd(AdRequest request) => Load(unitId);

        public void Show()
        {
            if (IsLoaded()) Debug.Log("Google Mobile Ads displays a " + size + " banner at " + position + " " + unitId);
        }

        public void Hide() => Debug.Log("Google Mobile Ads hides the banner " + unitId);
    }

    public class InterstitialAd : StandInAd
    {
        public InterstitialAd(string adUnitId) { unitId = adUnitId; }

        public void LoadAd(AdRequest request) => Load(unitId);

        public void Show() => Present("an interstitial");
    }

    public class RewardBasedVideoAd : StandInAd
    {
        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) => Load(adUnitId);

        public void Show() => Present("a rewarded video", () =>
        {
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            // The reward is fixed at type "reward" and amount 1, where the real one carries the
            // values set for the ad unit.
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
        });

        internal static void Reset() => Instance = new RewardBasedVideoAd();
    }

    public class AdLoader
    {
        /// <summary>The native ads the host gives the service to serve, in order.</summary>
        public static readonly List<NativeAd> Fill = new List<NativeAd>();
        public event EventHandler<NativeAppInstallAdEventArgs> OnNativeAppInstallAdLoaded;
        public event EventHandler<NativeContentAdEventArgs> OnNativeContentAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        readonly string unitId;
        readonly bool appInstall, content;

        AdLoader(string unitId, bool appInstall, bool content)
        {
            this.unitId = unitId;
            this.appInstall = appInstall;
            this.content = content;
        }

        public class Builder
        {
            readonly string unitId;
            bool appInstall, content;
            public Builder(string adUnitId) { unitId = adUnitId; }
            public Builder ForNativeAppInstallAd() { appInstall = true; return this; }
            public Builder ForNativeContentAd() { content = true; return this; }
            public AdLoader Build() => new AdLoader(unitId, appInstall, content);
        }

        /// <summary>Serves the next ad of a kind that was asked for, else fails with "No fill".</summary>
        public void LoadAd(AdRequest request) => Host.Later(() =>
        {
            // Native ads come only from the Fill list the host fills, taken in order and removed
            // once served; nothing is fetched.
            var ad = Fill.Find(a => a is NativeAppInstallAd ? appInstall : content);
            if (string.IsNullOrEmpty(unitId) || ad == null)
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = ad == null ? "No fill" : "Invalid request: empty ad unit id" });
                return;
            }
            Fill.Remove(ad);
            if (ad is NativeAppInstallAd i) OnNativeAppInstallAdLoaded?.Invoke(this, new NativeAppInstallAdEventArgs { nativeAd = i });
            else OnNativeContentAdLoaded?.Invoke(this, new NativeContentAdEventArgs { nativeAd = (NativeContentAd)ad });
        });

        internal static void Reset()
        {
            Fill.Clear();
            RewardBasedVideoAd.Reset();
        }
    }

    /// <summary>A native ad's assets, set by the host; Register… records which object shows which
    /// asset.</summary>
    public abstract class NativeAd
    {
        public string Headline, Body, CallToAction;
        public Texture2D AdChoicesLogo;
        public List<Texture2D> Images = new List<Texture2D>();
        public readonly Dictionary<string, object> Registered = new Dictionary<string, object>();

        public string GetHeadlineText() => Headline;
        public string GetBodyText() => Body;
        public string GetCallToActionText() => CallToAction;
        public Texture2D GetAdChoicesLogoTexture() => AdChoicesLogo;
        public List<Texture2D> GetImageTextures() => Images;

        public void RegisterHeadlineTextGameObject(GameObject g) => Registered["Headline"] = g;
        public void RegisterBodyTextGameObject(GameObject g) => Registered["Body"] = g;
        public void RegisterAdChoicesLogoGameObject(GameObject g) => Registered["AdChoicesLogo"] = g;
        public void RegisterImageGameObjects(List<GameObject> g) => Registered["Images"] = g;
    }

    public class NativeAppInstallAd : NativeAd
    {
        public string Price, Store;
        public Texture2D Icon;

        public string GetPrice() => Price;
        public string GetStore() => Store;
        public Texture2D GetIconTexture() => Icon;

        public void RegisterIconImageGameObject(GameObject g) => Registered["Icon"] = g;
        public void RegisterPriceGameObject(GameObject g) => Registered["Price"] = g;
        public void RegisterStoreGameObject(GameObject g) => Registered["Store"] = g;
        public void RegisterCallToActionGameObject(GameObject g) => Registered["CallToAction"] = g;
    }

    public class NativeContentAd : NativeAd
    {
        public string Advertiser;
        public Texture2D Logo;

        public string GetAdvertiserText() => Advertiser;
        public Texture2D GetLogoTexture() => Logo;

        public void RegisterAdvertiserTextGameObject(GameObject g) => Registered["Advertiser"] = g;
        public void RegisterCallToActionTextGameObject(GameObject g) => Registered["CallToAction"] = g;
    }

    public class NativeAppInstallAdEventArgs : EventArgs
    {
        public NativeAppInstallAd nativeAd;
    }

    public class NativeContentAdEventArgs : EventArgs
    {
        public NativeContentAd nativeAd;
    }
}
