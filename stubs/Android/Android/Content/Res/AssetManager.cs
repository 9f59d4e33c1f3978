// Stand-in for Android.Content.Res.AssetManager: the app's assets, read from a folder (AppContext.BaseDirectory/Assets
// unless the host sets Root).
using System;
using System.IO;
using System.Linq;

namespace Android.Content.Res
{
	public sealed partial class AssetManager : Java.Lang.Object
	{
		internal static readonly AssetManager Instance = new AssetManager();

		string root;

		public string Root
		{
			get => root ??= Path.Combine(AppContext.BaseDirectory, "Assets");
			set => root = value;
		}

		public Stream Open(string fileName)
		{
			string path = Path.Combine(Root, fileName);
			if (!File.Exists(path))
				throw new Java.IO.FileNotFoundException(fileName);
			return File.OpenRead(path);
		}

		public string[] List(string path)
		{
			string dir = Path.Combine(Root, path);
			return Directory.Exists(dir) ? Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).ToArray() : new string[0];
		}
	}
}
