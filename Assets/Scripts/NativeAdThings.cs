using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What ZalrefenSdk copies out of a loaded app-install ad for AdmobNativeAdvancedLoader.
/// </summary>
[Serializable]
public struct AppInstallThings
{
    public Texture2D AdchoicesIcon;
    public List<Texture2D> AllTextures;
    public Texture2D AppInstallIcon;
    public string AppInstallHeadLineText;
    public string AppInstallBodyText;
    public string AppInstallCallToAction;
    public string AppInstallPrice;
    public string AppInstallStore;
}

/// <summary>
/// What ZalrefenSdk copies out of a loaded content ad for AdmobNativeAdvancedLoader.
/// </summary>
[Serializable]
public struct ContentAdThings
{
    public Texture2D AdChoicesLogo;
    public string AdvertiserText;
    public string BodyText;
    public string CallToActionText;
    public string HeadlineText;
    public List<Texture2D> ImageTextures;
    public Texture2D LogoTexture;
}
