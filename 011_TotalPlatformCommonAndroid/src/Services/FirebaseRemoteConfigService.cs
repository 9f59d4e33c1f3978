/*
 * Implements the shared remote-config interface on the Firebase Remote Config singleton: InitAsync
 * waits for initialization, FetchAsync fetches and activates values, and the getters read
 * activated values. Every call goes through FirebaseRemoteConfig.Instance, so the class keeps no
 * state of its own. Reads turn exceptions into null, and the SDK's integer fetch status is mapped
 * to the shared enum.
 */
using Android.Gms.Extensions;
using Firebase.RemoteConfig;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared.Services;
using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TotalPlatformCommon.Android.Services
{
    public class FirebaseRemoteConfigService : IFirebaseRemoteConfigService
    {
        public async Task InitAsync(int debugMinimumFetchInterval)
        {

            // Awaiting the Android Gms task is possible because of the Android.Gms.Extensions
            // awaiter.
            await FirebaseRemoteConfig
                .Instance
                .EnsureInitialized();
        }

        public async Task FetchAsync()
        {
            await FirebaseRemoteConfig
                .Instance
                .FetchAndActivate();
        }

        /// <summary>
        /// A null key set falls through to an empty array rather than null, so callers can
        /// enumerate the result without a check.
        /// </summary>
        public IReadOnlyList<string> PrefixedKeys(string prefix)
            => (IReadOnlyList<string>)FirebaseRemoteConfig
                    .Instance
                    .GetKeysByPrefix(prefix)?
                    .ToList() ??

                Array.Empty<string>();

        public FirebaseRemoteConfigFetchStatus LastFetchStatus => ToFirebaseRemoteConfigFetchStatus(FirebaseRemoteConfig
                   .Instance
                   .Info
                   .LastFetchStatus);

        /// <summary>
        /// Maps the four SDK integer constants to the shared enum; any other integer becomes
        /// Unknown.
        /// </summary>
        private FirebaseRemoteConfigFetchStatus ToFirebaseRemoteConfigFetchStatus(int lastFetchStatus)
            => lastFetchStatus switch
            {
                FirebaseRemoteConfig.LastFetchStatusNoFetchYet => FirebaseRemoteConfigFetchStatus.NoFetchYet,
                FirebaseRemoteConfig.LastFetchStatusSuccess => FirebaseRemoteConfigFetchStatus.Success,
                FirebaseRemoteConfig.LastFetchStatusThrottled => FirebaseRemoteConfigFetchStatus.Throttled,
                FirebaseRemoteConfig.LastFetchStatusFailure => FirebaseRemoteConfigFetchStatus.Failure,

                _ => FirebaseRemoteConfigFetchStatus.Unknown,
            };

        public bool? GetBool(string key)
        {
            // Any exception from the SDK yields null instead of propagating, so null means the
            // read failed, not that the value was false.
            try
            {
                return FirebaseRemoteConfig
                    .Instance
                    .GetBoolean(key);
            }
            catch
            {
                return null;
            }
        }

        public string GetString(string key)
        {
            // Same pattern as GetBool: a failed read returns null.
            try
            {
                return FirebaseRemoteConfig
                    .Instance
                    .GetString(key);
            }
            catch
            {
                return null;
            }
        }
    }
}
