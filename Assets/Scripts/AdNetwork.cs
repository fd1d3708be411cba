/// <summary>
/// The ad networks a sequence can show. EMPTY comes first, so an unset fallback is EMPTY; the
/// order fixes the numbers in the JSON of AllGamesData.
/// </summary>
public enum AdNetwork
{
    EMPTY,
    ADMOBINTERSTITIAL,
    ADMOBHOUSEINTERSTITIAL,
    ADMOBREWARDEDVIDEO,
    SABLOINTERSTITIAL,
    UnityVideo,
    UnityRewardedVideo,
    MobvistaINTERSTITIAL,
    MobvistaRewarded
}
