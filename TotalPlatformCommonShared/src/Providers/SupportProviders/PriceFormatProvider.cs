using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders
{
    /// <summary>
    /// Formats prices for the shared pages.
    /// </summary>
    public class PriceFormatProvider : IPriceFormatProvider
    {

    }
}
