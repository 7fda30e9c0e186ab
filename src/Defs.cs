/// <summary>
/// Codes that the main menu passes around: purchase-menu products (Constants.RecommendedProduct_*) to open
/// the store on, and the rewarded-ad state (AdsMaster.adState_*) in which the package menu offers an ad.
/// </summary>
public static class Defs
{
    public enum StoreStarterType
    {
        downloadPass = Constants.RecommendedProduct_DownloadPass,
        downloadPass_orSubscription = Constants.RecommendedProduct_Subscription
    }

    public enum RewardedAdsState
    {
        packageMenu = AdsMaster.adState_WatchAdNow
    }
}
