// Stand-in for Akavache.Sqlite3.SQLitePersistentBlobCache: the same persistent blob cache, kept in one
// JSON file (rewritten on every change) instead of a SQLite database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using Newtonsoft.Json;

namespace Akavache.Sqlite3
{
	public partial class SQLitePersistentBlobCache : IBlobCache
	{
		sealed class Entry
		{
			public byte[] Value;
			public DateTimeOffset CreatedAt;
			public DateTimeOffset? Expiration;
		}

		readonly object gate = new object();
		readonly string databaseFile;
		readonly Dictionary<string, Entry> entries;

		public SQLitePersistentBlobCache(string databaseFile)
		{
			this.databaseFile = databaseFile;
			entries = File.Exists(databaseFile)
				? JsonConvert.DeserializeObject<Dictionary<string, Entry>>(File.ReadAllText(databaseFile)) ?? new Dictionary<string, Entry>()
				: new Dictionary<string, Entry>();
		}

		public IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null)
		{
			lock (gate)
			{
				entries[key] = new Entry { Value = data, CreatedAt = DateTimeOffset.Now, Expiration = absoluteExpiration };
				Save();
			}
			return Observable.Return(Unit.Default);
		}

		public IObservable<byte[]> Get(string key)
		{
			lock (gate)
			{
				if (entries.TryGetValue(key, out var entry))
				{
					if (!IsExpired(entry))
						return Observable.Return(entry.Value);
					entries.Remove(key);
					Save();
				}
			}
			return Observable.Throw<byte[]>(new KeyNotFoundException($"The given key '{key}' was not present in the cache."));
		}

		public IObservable<IEnumerable<string>> GetAllKeys()
		{
			lock (gate)
				return Observable.Return<IEnumerable<string>>(entries.Where(e => !IsExpired(e.Value)).Select(e => e.Key).ToList());
		}

		public IObservable<Unit> Invalidate(string key)
		{
			lock (gate)
			{
				entries.Remove(key);
				Save();
			}
			return Observable.Return(Unit.Default);
		}

		public IObservable<Unit> InvalidateAll()
		{
			lock (gate)
			{
				entries.Clear();
				Save();
			}
			return Observable.Return(Unit.Default);
		}

		/// <summary>Every change is already on disk; this writes the file once more.</summary>
		public IObservable<Unit> Flush()
		{
			lock (gate)
				Save();
			return Observable.Return(Unit.Default);
		}

		static bool IsExpired(Entry entry) => entry.Expiration.HasValue && entry.Expiration.Value <= DateTimeOffset.Now;

		void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(databaseFile));
			string temp = databaseFile + ".tmp";
			File.WriteAllText(temp, JsonConvert.SerializeObject(entries));
			File.Move(temp, databaseFile, true);
		}
	}
}
