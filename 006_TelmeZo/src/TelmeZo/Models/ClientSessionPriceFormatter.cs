using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace TelmeZo.Models
{
    /// <summary>
    /// The price formatter registered for the app: prices in the session's currency.
    /// </summary>
    public class ClientSessionPriceFormatter : IPriceFormatter
    {
    }
}
