/*
 * Keeps the Akavache SQLite blob cache type referenced for the linker; initializing LinkerPreserve
 * always throws.
 */
using System;
using Newtonsoft.Json.Linq;
using static Newtonsoft.Json.Linq.JObject;
using Akavache.Sqlite3;

namespace NorviVio
{
	[Preserve]
	public static class LinkerPreserve
	{
		static LinkerPreserve() {
			throw new Exception (typeof (SQLitePersistentBlobCache).FullName);
		}
	}

	public class PreserveAttribute : Attribute { }
}
