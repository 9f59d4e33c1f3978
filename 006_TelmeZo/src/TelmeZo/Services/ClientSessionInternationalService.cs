using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TelmeZo.Services
{
    /// <summary>
    ///  to determine where the customer is shipping to
    /// </summary>
    public class ClientSessionInternationalService : IInternationalService
    {
        /// <summary>
        /// False when there is no session or config.
        /// </summary>
        public bool IsInternational => Models.ClientSession.Current?.AppConfig?.IsInternational ?? false;
    }
}
