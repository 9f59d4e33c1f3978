// Stand-in for Android.Provider.Settings: the secure settings the app reads (the device's Android id, made
// once per data folder and kept in it).
using System;
using System.IO;
using Android.Content;

namespace Android.Provider
{
	public sealed partial class Settings : Java.Lang.Object
	{
		public sealed partial class Secure : Java.Lang.Object
		{
			public const string AndroidId = "android_id";

			public static string GetString(ContentResolver resolver, string name)
			{
				if (name != AndroidId)
					return null;
				string path = Path.Combine(Android.App.AndroidRuntime.DataDirectory, "android_id");
				if (!File.Exists(path))
					File.WriteAllText(path, Guid.NewGuid().ToString("N").Substring(0, 16));
				return File.ReadAllText(path).Trim();
			}
		}
	}
}
