using UnityEngine;

/// <summary>
/// The Zalrefen cross-promotion interstitial on the ZalrefenCrossPromo prefab. The prefab assigns
/// the promo panel, which stays hidden until the ad is shown.
/// </summary>
public class CrossPromo : MonoBehaviour
{
    public GameObject promoPanel;

    public void showZalrefenAds()
    {
        promoPanel.SetActive(true);
        Debug.Log("Zalrefen cross promo shown");
    }
}
