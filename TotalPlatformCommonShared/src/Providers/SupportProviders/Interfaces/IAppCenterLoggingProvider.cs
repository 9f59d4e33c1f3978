/*
 * Declares App Center logging: events carrying an optional screen, error message, item number and
 * a key/value pair, and exceptions with extra properties.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces
{
    /// <summary>
    /// Logs events and errors to App Center.
    /// </summary>
    public interface IAppCenterLoggingProvider
    {
        /// <summary>
        /// [CallerMemberName] fills methodName with the calling member's name whenever the caller
        /// leaves it out.
        /// </summary>
        Task TrackEventAsync(string screenName = null, string errorMessage = null, string itemNumber = null, [CallerMemberName] string methodName = "");

        void TrackEvent(string screenName = null, string errorMessage = null, string itemNumber = null, [CallerMemberName] string methodName = "", string key = "", string value = "");

        void TrackError(Exception ex, IDictionary<string, string> properties = null);

        void Error(string v, string methodName);
    }
}
