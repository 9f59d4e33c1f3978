namespace TotalPlatformCommon.Shared.Enumerations
{
    /// <summary>
    /// Features the home category bar can offer.
    /// </summary>
    public enum ClientFeatures
    {
        HomeScreenQuickshop,
        StoreLocator
    }
}
