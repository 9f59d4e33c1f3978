/*
 * Declares remote configuration access: set up with a debug fetch interval, fetch, list keys by
 * prefix, report the last fetch status, and read values as nullable booleans or strings.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// Reads remote configuration values.
    /// </summary>
    public interface IFirebaseRemoteConfigService
    {
        Task InitAsync(int debugMinimumFetchInterval);

        Task FetchAsync();

        IReadOnlyList<string> PrefixedKeys(string prefix);

        FirebaseRemoteConfigFetchStatus LastFetchStatus { get; }

        bool? GetBool(string key);

        string GetString(string key);
    }
}
