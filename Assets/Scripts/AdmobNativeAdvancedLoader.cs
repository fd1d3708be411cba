/*
 * Shows one native advanced ad, either app install or content, by polling ready flags on the
 * ZalrefenSdk singleton every frame. Start hides both panels. When a format is ready, Update
 * copies the SDK's cached ad, textures and texts into the UI, registers each UI object with the
 * ad, then activates that panel. ShowStatus stops any further display once set. OnDisable calls
 * the SDK's RequestNativeAdvancedDelayed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

public class AdmobNativeAdvancedLoader : MonoBehaviour
{

    public GameObject AppInstallParentGameObject;

	[Header ("App Install Images")]
	public RawImage AppInstallAdchoicesLogo;
	public List<GameObject> appInstallImages;
	public RawImage AppInstallIcon;
	[Header ("App install Text")]
	public Text AppInstallHeadLineText;
	public Text AppInstallBodyText;
	public Text AppInstallPrice;
	public Text AppInstallCallToAction;
	public Text AppInstallStore;
	[Header ("Content Ad Components")]
   	public GameObject ContentParentGameObject;
	public RawImage ContentAdAdchoicesLogo;
    public List<GameObject> contentAdImages;
	public Text ContentAdHeadingText;
	public Text ContentAdAdvertiserText;
	public Text ContentAdBodyText;
	public Text ContentAdCalltoActionText;
	private NativeAppInstallAd appInstallAd;
	private NativeContentAd contentAd;
	private bool appInstallAdLoaded;
	private bool contentAdLoaded;

    void Start()
    {
        ContentParentGameObject.SetActive(false);
        AppInstallParentGameObject.SetActive(false);
    }

    /// <summary>
    /// Once true, neither branch in Update runs again; nothing in this class sets it back to false.
    /// </summary>
    [Header("Variable so That Event uses ads once only.")]
    public bool ShowStatus;
	void Update ()
    {

		// The app install branch runs first and sets ShowStatus. If both formats are ready in the
		// same frame, only the app install ad is shown and the content ready flag stays set.
		if (ZalrefenSdk.Instance.NativeAppInstallAdReady && !ShowStatus)
        {

            // The SDK flag is cleared at once, so the same ready signal is consumed a single time.
            ZalrefenSdk.Instance.NativeAppInstallAdReady = false;
            ShowStatus = true;

            // The app install branch takes its texts from the ad object itself, while the content
            // branch below reads them from contentAdStorage.
            appInstallAd = ZalrefenSdk.Instance.nativeappinstalltemp;
            AppInstallIcon.texture = ZalrefenSdk.Instance.appInstallAdStorage.AppInstallIcon;
            AppInstallAdchoicesLogo.texture = ZalrefenSdk.Instance.appInstallAdStorage.AdchoicesIcon;
         
            Debug.Log("Before"+Time.realtimeSinceStartup);

            List<Texture2D> images = ZalrefenSdk.Instance.appInstallAdStorage.AllTextures;
            Debug.Log("After" + Time.realtimeSinceStartup);


            int i = 0;
            // Slots past the last texture keep their sprite. Each slot needs a sprite assigned up
            // front, because the log reads its rect.
            foreach (GameObject image in appInstallImages)
            {
                if (i >= images.Count) break;
                Image slotImage = image.GetComponent<Image>();

                Debug.Log("AppInstall Image [" + i + "] Width: " + slotImage.sprite.rect.width + " Height: " + slotImage.sprite.rect.height+"  = getImage Width: "+images[i].width+"  height: "+images[i].height);
				slotImage.sprite = Sprite.Create(images[i], new Rect(0.0f, 0.0f, images[i].width, images[i].height), new Vector2(0.5f, 0.5f));

				slotImage.preserveAspect = true;
                i++;
            }

            // Registration happens after the sprites are replaced, so the ad is bound to image
            // objects that already show its textures.
            appInstallAd.RegisterIconImageGameObject(AppInstallIcon.gameObject);
            Debug.Log("registering appinstall");
            appInstallAd.RegisterAdChoicesLogoGameObject(AppInstallAdchoicesLogo.gameObject);
            appInstallAd.RegisterImageGameObjects(appInstallImages);

            string txt = appInstallAd.GetHeadlineText();

            // Headlines longer than 25 characters are cut to 25 plus "...". For example, a
            // 40-character headline becomes 28 characters, while one of exactly 25 is kept whole.
            if (txt.Length > 25)
            {
                AppInstallHeadLineText.text = txt.Substring(0, 25) + "...";
            }
            else
            {
                AppInstallHeadLineText.text = txt;
            }

            txt = appInstallAd.GetBodyText();

            // Bodies keep at most 90 characters before the "..." is appended.
            if (txt.Length > 90)
            {
                AppInstallBodyText.text = txt.Substring(0, 90) + "...";
            }
            else
            {
                AppInstallBodyText.text = txt;
            }



            AppInstallPrice.text = appInstallAd.GetPrice();
            AppInstallStore.text = appInstallAd.GetStore();
            AppInstallCallToAction.text = appInstallAd.GetCallToActionText();

            appInstallAd.RegisterHeadlineTextGameObject(AppInstallHeadLineText.gameObject);
            appInstallAd.RegisterBodyTextGameObject(AppInstallBodyText.gameObject);
            appInstallAd.RegisterPriceGameObject(AppInstallPrice.gameObject);
            appInstallAd.RegisterStoreGameObject(AppInstallStore.gameObject);
            appInstallAd.RegisterCallToActionGameObject(AppInstallCallToAction.gameObject);
            Debug.Log("Registered appinstall");

            // The panel is activated last, so it never appears half filled.
            AppInstallParentGameObject.SetActive(true);

        }

        if (ZalrefenSdk.Instance.NativeContentAdReady && !ShowStatus)
        {


            ZalrefenSdk.Instance.NativeContentAdReady = false;
            ShowStatus = true;




            contentAd = ZalrefenSdk.Instance.nativecontentadtemp;
            Debug.Log("Before" + Time.realtimeSinceStartup);

            // Content images come from ImageTextures, whereas the app install branch uses
            // AllTextures.
            List<Texture2D> images = ZalrefenSdk.Instance.contentAdStorage.ImageTextures;
            Debug.Log("After" + Time.realtimeSinceStartup);
            Debug.Log(images.Count);

            ContentAdAdchoicesLogo.texture = ZalrefenSdk.Instance.contentAdStorage.AdChoicesLogo;
            ContentAdCalltoActionText.text= ZalrefenSdk.Instance.contentAdStorage.CallToActionText;


            string txt = ZalrefenSdk.Instance.contentAdStorage.BodyText;

            if (txt.Length > 90)
            {
                ContentAdBodyText.text = txt.Substring(0, 90) +"...";
            }
            else
            {
                ContentAdBodyText.text = txt;
            }



            txt = ZalrefenSdk.Instance.contentAdStorage.HeadlineText;

            if (txt.Length > 25)
            {
                ContentAdHeadingText.text = txt.Substring(0, 25) + "...";
            }
            else
            {
                ContentAdHeadingText.text = txt;
            }



            txt = ZalrefenSdk.Instance.contentAdStorage.AdvertiserText;

            // Advertiser names keep 15 characters before "...", so a 20-character name shows as 18
            // characters.
            if (txt.Length>15)
            {
                ContentAdAdvertiserText.text = txt.Substring(0, 15) + "...";
            }
            else
            {
                ContentAdAdvertiserText.text = txt;
            }


            Debug.Log("downloading content ad");


            int i = 0;
            Debug.Log("downloaded main image");
            foreach (GameObject image in contentAdImages)
            {
                if (i >= images.Count) break;
                Image slotImage = image.GetComponent<Image>();

                Debug.Log("ContentAd Image [" + i + "] Width: " + slotImage.sprite.rect.width + " Height: " + slotImage.sprite.rect.height + "  = getImage Width: " + images[i].width + "  height: " + images[i].height);
                slotImage.sprite = Sprite.Create(images[i], new Rect(0.0f, 0.0f, images[i].width, images[i].height), new Vector2(0.5f, 0.5f));

                slotImage.preserveAspect = true;
                i++;

            }
            Debug.Log("registering content ad");
            // The whole slot list is registered, including slots past the texture count that kept
            // their earlier sprite.
            contentAd.RegisterImageGameObjects(contentAdImages);
            contentAd.RegisterCallToActionTextGameObject (ContentAdCalltoActionText.gameObject);
			contentAd.RegisterHeadlineTextGameObject(ContentAdHeadingText.gameObject);
			contentAd.RegisterBodyTextGameObject(ContentAdBodyText.gameObject);
			contentAd.RegisterAdChoicesLogoGameObject(ContentAdAdchoicesLogo.gameObject);
			contentAd.RegisterAdvertiserTextGameObject(ContentAdAdvertiserText.gameObject);
            Debug.Log("Registered content ad");

            ContentParentGameObject.SetActive(true);
        }





	}

    private void OnDisable()
    {
        // Each time the component is disabled, it asks the SDK for the next native ad.
        ZalrefenSdk.Instance.RequestNativeAdvancedDelayed();
    }


}
