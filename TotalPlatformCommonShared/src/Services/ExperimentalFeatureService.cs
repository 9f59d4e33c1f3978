using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;
using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TotalPlatformCommon.Shared.Services
{
    /// <summary>
    /// Reads the active experimental collections from the remote configuration.
    /// </summary>
    public class ExperimentalFeatureService : IExperimentalFeatureService
    {
        /// <summary>
        /// Remote configuration keys that switch one collection on or off each.
        /// </summary>
        private const string CollectionKeyPrefix = "collection_";

        private readonly IFirebaseRemoteConfigService remoteConfigService;

        public ExperimentalFeatureService(IFirebaseRemoteConfigService remoteConfigService)
        {
            this.remoteConfigService = remoteConfigService;
        }

        /// <summary>
        /// Fetches the remote configuration and returns the collections switched on there. A failed
        /// fetch keeps the values fetched before.
        /// </summary>
        public async Task<IReadOnlyList<string>> GetActiveCollectionsAsync()
        {
            try
            {
                await remoteConfigService.FetchAsync();
            }
            catch (Exception)
            {
            }
            return remoteConfigService.PrefixedKeys(CollectionKeyPrefix)
                .Where(key => remoteConfigService.GetBool(key) == true)
                .Select(key => key.Substring(CollectionKeyPrefix.Length))
                .ToList();
        }
    }
}
