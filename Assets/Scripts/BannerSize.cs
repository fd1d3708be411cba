/// <summary>
/// Five banner sizes, named as the AdSize fields Banner through SmartBanner.
/// </summary>
public enum BannerSize
{
    Banner,
    IABBanner,
    Leaderboard,
    MediumRectangle,
    SmartBanner
}
