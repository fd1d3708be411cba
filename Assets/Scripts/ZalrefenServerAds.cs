/*
 * A singleton MonoBehaviour that survives scene loads, downloads an XML ad-settings file when it
 * starts, and decides from it whether ads are enabled for this app. Start picks a URL by platform,
 * waits for the download, reads games/count into countAds, then scans the games/game entries
 * against the static pickGame counter. The decision is left in adsEnabling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class ZalrefenServerAds : MonoBehaviour
{
    /// <summary>
    /// Keeps its Inspector value if the download fails or no entry matches the counter.
    /// </summary>
    public bool adsEnabling;
    int id;
    string promoText, adsValue;
    /// <summary>
    /// Static, so it persists across instances. ProcessGames raises it by one per game node while
    /// it is below countAds.
    /// </summary>
    public static double pickGame;
    private static ZalrefenServerAds _instance = null;

    string crossPromoXMLUrlWeb = "http://promo.example/ads/ios_ads_settings.xml";
    string crossPromoXMLUrlIOS = "http://promo.example/ads/ios_ads_settings.xml";
    string crossPromoXMLUrlAndroid = "http://promo.example/ads/ios_ads_settings.xml";

    /// <summary>
    /// Replaced by the id attribute of the games/count node; if there are several such nodes, the
    /// last one wins.
    /// </summary>
    int countAds = 3;

    /// <summary>
    /// The first instance claims the singleton and survives scene loads, and any later copy
    /// destroys its GameObject.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if(this != _instance)
        {
            Destroy(this.gameObject);
        }
    }
    /// <summary>
    /// Lazy lookup that finds any instance in the scene for callers that run before Awake, and
    /// returns null when none exists.
    /// </summary>
    public static ZalrefenServerAds Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<ZalrefenServerAds>();
                if (_instance && _instance.gameObject)
                {
                    DontDestroyOnLoad(_instance.gameObject);
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Unity runs a Start that returns IEnumerator as a coroutine, and yielding the WWW waits for
    /// the download to finish.
    /// </summary>
    IEnumerator Start()
    {
        WWW www;

        if (Application.platform == RuntimePlatform.Android)
        {
            www = new WWW(crossPromoXMLUrlAndroid);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            www = new WWW(crossPromoXMLUrlIOS);
        }
        else
        {
            www = new WWW(crossPromoXMLUrlWeb);
        }
        yield return www;



        if (www.error == null)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver keeps the parser from fetching external resources referenced by the
            // document.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(www.text);
            ProcessGamesCount(xmlDoc.SelectNodes("games/count"));
            ProcessGames(xmlDoc.SelectNodes("games/game"));
        }
        else
        {
            Debug.Log("Zalrefen icon ERROR: " + www.error);
        }
    }

    void ProcessGamesCount(XmlNodeList nodes)
    {
        foreach (XmlNode node in nodes)
        {
            var counter = node.Attributes.GetNamedItem("id").Value;
            // Convert.ToInt16 throws on text that is not a number or does not fit in a short.
            countAds = Convert.ToInt16(counter);
        }
    }

    /// <summary>
    /// Starting from 0 with countAds 3 and nodes with ids 1, 2 and 3, the first node raises
    /// pickGame to 1 and matches id 1. If the app does not match, later nodes raise it to 2 and
    /// then 3.
    /// </summary>
    void ProcessGames(XmlNodeList nodes)
    {
        foreach (XmlNode node in nodes)
        {
            if (pickGame < countAds)
            {
                pickGame = pickGame + 1;
            }

            int gameId = Convert.ToInt16(node.Attributes.GetNamedItem("id").Value);
            if (pickGame == gameId)
            {
                promoText = node.SelectSingleNode("bundleId").InnerText;
                // Matches when the node's bundleId text contains this app's identifier anywhere
                // within it.
                if (promoText.Contains(Application.identifier))
                {
                    Debug.Log("Bundle Identifier matched");
                    adsValue = node.SelectSingleNode("adsEnabled").InnerText;
                    // Any value other than exactly "false" enables ads.
                    if(adsValue == "false")
                    {
                        adsEnabling = false;
                    }
                    else
                    {
                        adsEnabling = true;
                    }
                    break;
                }
                else
                {
                    // When the picked game belongs to another app, ads are enabled and the scan
                    // continues.
                    adsEnabling = true;
                }
            }
        }
    }
}
