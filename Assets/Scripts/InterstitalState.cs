/// <summary>
/// The state of the last interstitial event, held in ZalrefenSdk.DoneWithAds.
/// </summary>
public enum InterstitalState
{
    NotLoaded,
    Loaded,
    Shown,
    Closed
}
