// Stand-in for Akavache's BlobCache: the app-wide caches. LocalMachine is kept in the app's cache folder
// and UserAccount in its files folder, as Akavache does on Android, each in one file.
using System.IO;
using System.Threading.Tasks;
using Akavache.Sqlite3;

namespace Akavache
{
	public static partial class BlobCache
	{
		static readonly object gate = new object();
		static SQLitePersistentBlobCache localMachine;
		static SQLitePersistentBlobCache userAccount;

		public static string ApplicationName { get; set; }

		public static IBlobCache LocalMachine
		{
			get
			{
				lock (gate)
					return localMachine ??= new SQLitePersistentBlobCache(Path.Combine(Android.App.Application.Context.CacheDir.AbsolutePath, "blobs.db"));
			}
		}

		public static IBlobCache UserAccount
		{
			get
			{
				lock (gate)
					return userAccount ??= new SQLitePersistentBlobCache(Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, "userblobs.db"));
			}
		}

		/// <summary>Writes out every cache opened so far; the caches stay usable afterwards.</summary>
		public static Task Shutdown()
		{
			SQLitePersistentBlobCache local, user;
			lock (gate)
			{
				local = localMachine;
				user = userAccount;
			}
			local?.Flush();
			user?.Flush();
			return Task.CompletedTask;
		}
	}
}
