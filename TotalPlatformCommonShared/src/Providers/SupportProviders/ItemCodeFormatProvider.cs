using TelmeZo.Extensions;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders
{
    /// <summary>
    /// Formats item codes with the app's string helpers.
    /// </summary>
    public class ItemCodeFormatProvider : IItemCodeFormatProvider
    {
        public string AddDashesInItemCode(string itemCode)
        {
            return itemCode?.AddDashesInItemCode();
        }
    }
}
