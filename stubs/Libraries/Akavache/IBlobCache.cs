// Stand-in for Akavache's IBlobCache: a key-value store of byte blobs with optional absolute expiry,
// answering through System.Reactive observables.
using System;
using System.Collections.Generic;
using System.Reactive;

namespace Akavache
{
	public partial interface IBlobCache
	{
		IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null);

		/// <summary>The blob stored under key; KeyNotFoundException when it is missing or has expired.</summary>
		IObservable<byte[]> Get(string key);

		IObservable<IEnumerable<string>> GetAllKeys();

		IObservable<Unit> Invalidate(string key);

		IObservable<Unit> InvalidateAll();

		IObservable<Unit> Flush();
	}
}
