using System.Threading.Tasks;

namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// Keeps small values on the device.
    /// </summary>
    public interface IKeyValueStorageService
    {
        Task<T> LocalGetAsync<T>(string key, T defaultValue);

        Task LocalInsertAsync<T>(string key, T value);
    }
}
