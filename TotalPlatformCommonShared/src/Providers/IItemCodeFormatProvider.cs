namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// Formats item codes for display.
    /// </summary>
    public interface IItemCodeFormatProvider
    {
        string AddDashesInItemCode(string itemCode);
    }
}
