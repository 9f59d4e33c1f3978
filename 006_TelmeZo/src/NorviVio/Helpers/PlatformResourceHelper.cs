/*
 * Reads a string meta-data value from a package's manifest, returning an empty string when the key
 * is empty or not present.
 */
using Android.App;
using Android.Content.PM;

namespace NorviVio.Helpers
{
	public class PlatformResourceHelper
	{
		public static string GetStringFromManifest(string key, string packageName)
		{
			if (string.IsNullOrEmpty(key))
				return string.Empty;

			var bundle = Application.Context.PackageManager.GetApplicationInfo(packageName, PackageInfoFlags.MetaData).MetaData;
			
			if (bundle.ContainsKey(key))
				return bundle.Get(key).ToString();

			return string.Empty;
		}
	}
}
