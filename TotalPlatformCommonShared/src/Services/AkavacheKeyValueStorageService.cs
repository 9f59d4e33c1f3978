using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TotalPlatformCommon.Shared.Services
{
    /// <summary>
    /// Keeps values in the local machine cache.
    /// </summary>
    public class AkavacheKeyValueStorageService : IKeyValueStorageService
    {
        /// <summary>
        /// A missing or unreadable value gives the default.
        /// </summary>
        public async Task<T> LocalGetAsync<T>(string key, T defaultValue)
        {
            return await BlobCache.LocalMachine.GetObject<T>(key).Catch(Observable.Return(defaultValue));
        }

        public async Task LocalInsertAsync<T>(string key, T value)
        {
            await BlobCache.LocalMachine.InsertObject(key, value);
        }
    }
}
