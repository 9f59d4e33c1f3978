namespace TotalPlatformCommon.Shared.Providers.Interfaces
{
    /// <summary>
    /// Screen titles that differ between apps.
    /// </summary>
    public interface IStringProvider
    {
        string GetAZBrandsTitle();

        /// <summary>
        /// Null leaves the title the sizing table brings.
        /// </summary>
        string GetSizingTableTitle();
    }
}
