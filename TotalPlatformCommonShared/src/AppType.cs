namespace TotalPlatformCommon.Shared
{
    /// <summary>
    /// The kind of storefront the app is built for.
    /// </summary>
    public enum AppType
    {
        Standard,
        Urban
    }
}
