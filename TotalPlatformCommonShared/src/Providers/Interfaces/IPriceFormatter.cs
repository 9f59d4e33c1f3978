namespace TotalPlatformCommon.Shared.Providers.Interfaces
{
    /// <summary>
    /// Formats prices for the session's currency.
    /// </summary>
    public interface IPriceFormatter
    {

    }
}
