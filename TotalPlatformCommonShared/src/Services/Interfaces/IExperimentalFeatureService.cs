using System.Collections.Generic;
using System.Threading.Tasks;

namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// Which experimental collections are active for this device.
    /// </summary>
    public interface IExperimentalFeatureService
    {
        /// <summary>
        /// The ids of the experimental collections this device takes part in.
        /// </summary>
        Task<IReadOnlyList<string>> GetActiveCollectionsAsync();
    }
}
