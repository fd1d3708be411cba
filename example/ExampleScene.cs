// The host's part of the example: the scene's objects built in code, as Unity would load them,
// with their inspector fields set. Program.cs and the tests build their scenes with it.
using System;
using System.Collections.Generic;
using Invector.vCharacterController;
using UnityEngine;
using UnityEngine.UI;

public static class ExampleScene
{
    /// <summary>A ZalrefenSdk that wakes after its inspector fields are set, with the
    /// ZalrefenCrossPromo prefab and its hidden promo panel.</summary>
    public static ZalrefenSdk Sdk(Action<ZalrefenSdk> inspector)
    {
        var prefab = new GameObject("ZalrefenCrossPromo");
        var panel = new GameObject("PromoPanel");
        panel.transform.SetParent(prefab.transform);
        panel.SetActive(false);
        prefab.AddComponent<CrossPromo>().promoPanel = panel;

        var sdkObject = new GameObject("ZalrefenSdk");
        sdkObject.SetActive(false);
        var sdk = sdkObject.AddComponent<ZalrefenSdk>();
        sdk.ZalrefenCrossPromo = prefab;
        sdk.adSequences = new AdSequence[0];
        inspector(sdk);
        sdkObject.SetActive(true);
        return sdk;
    }

    /// <summary>An AdmobNativeAdvancedLoader with both layouts, each with one image slot.</summary>
    public static AdmobNativeAdvancedLoader NativeLoader()
    {
        var loader = new GameObject("NativeAd").AddComponent<AdmobNativeAdvancedLoader>();
        var appInstall = loader.AppInstallParentGameObject = new GameObject("AppInstallAd");
        var content = loader.ContentParentGameObject = new GameObject("ContentAd");
        loader.AppInstallAdchoicesLogo = Ui<RawImage>(appInstall);
        loader.AppInstallIcon = Ui<RawImage>(appInstall);
        loader.AppInstallHeadLineText = Ui<Text>(appInstall);
        loader.AppInstallBodyText = Ui<Text>(appInstall);
        loader.AppInstallPrice = Ui<Text>(appInstall);
        loader.AppInstallCallToAction = Ui<Text>(appInstall);
        loader.AppInstallStore = Ui<Text>(appInstall);
        loader.appInstallImages = new List<GameObject> { ImageSlot(appInstall) };
        loader.ContentAdAdchoicesLogo = Ui<RawImage>(content);
        loader.ContentAdHeadingText = Ui<Text>(content);
        loader.ContentAdAdvertiserText = Ui<Text>(content);
        loader.ContentAdBodyText = Ui<Text>(content);
        loader.ContentAdCalltoActionText = Ui<Text>(content);
        loader.contentAdImages = new List<GameObject> { ImageSlot(content) };
        return loader;
    }

    /// <summary>A character with an Animator and a controller at the given running speed, and
    /// ActionControll with its jump button.</summary>
    public static ActionControll Character(float runningSpeed)
    {
        var character = new GameObject("Character") { tag = "Player" };
        character.AddComponent<Animator>();
        character.AddComponent<vThirdPersonController>().freeSpeed.runningSpeed = runningSpeed;
        var actions = character.AddComponent<ActionControll>();
        actions.Character = character;
        actions.jumpBtn = new GameObject("JumpButton");
        return actions;
    }

    /// <summary>A trigger zone of the given tag.</summary>
    public static BoxCollider Zone(string tag) => new GameObject(tag) { tag = tag }.AddComponent<BoxCollider>();

    static T Ui<T>(GameObject parent) where T : Component
    {
        var ui = new GameObject(typeof(T).Name);
        ui.transform.SetParent(parent.transform);
        return ui.AddComponent<T>();
    }

    // The slot's placeholder sprite is blank art, as the layout's prefab would give it.
    static GameObject ImageSlot(GameObject parent)
    {
        var image = Ui<Image>(parent);
        image.sprite = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
        return image.gameObject;
    }
}
