// Stand-in for Akavache's JsonSerializationMixin: objects are stored as their JSON (Newtonsoft.Json) in a
// blob cache; a missing or expired key answers KeyNotFoundException.
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Akavache
{
	public static partial class JsonSerializationMixin
	{
		public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value, DateTimeOffset? absoluteExpiration = null)
		{
			return blobCache.Insert(key, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)), absoluteExpiration);
		}

		public static IObservable<T> GetObject<T>(this IBlobCache blobCache, string key)
		{
			return blobCache.Get(key).Select(data => JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(data)));
		}

		public static IObservable<Unit> InvalidateObject<T>(this IBlobCache blobCache, string key)
		{
			return blobCache.Invalidate(key);
		}

		/// <summary>The cached object, or else the fetched one, which is then cached with the given expiry.</summary>
		public static IObservable<T> GetOrFetchObject<T>(this IBlobCache blobCache, string key, Func<Task<T>> fetchFunc, DateTimeOffset? absoluteExpiration = null)
		{
			return blobCache.GetObject<T>(key).Catch<T, System.Collections.Generic.KeyNotFoundException>(_ => FetchAndInsert(blobCache, key, fetchFunc, absoluteExpiration).ToObservable());
		}

		static async Task<T> FetchAndInsert<T>(IBlobCache blobCache, string key, Func<Task<T>> fetchFunc, DateTimeOffset? absoluteExpiration)
		{
			T value = await fetchFunc().ConfigureAwait(false);
			await blobCache.InsertObject(key, value, absoluteExpiration);
			return value;
		}
	}
}
