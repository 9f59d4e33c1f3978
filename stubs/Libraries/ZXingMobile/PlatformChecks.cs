// Stand-in for ZXing.Net.Mobile's ZXing.Mobile.PlatformChecks: asks the Android stand-in whether a
// permission is granted, and reads the app's AndroidManifest.xml (where the Android stand-in's
// PackageManager reads it) for whether it is requested there.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using AndroidX.Core.Content;

namespace ZXing.Mobile
{
	public static partial class PlatformChecks
	{
		public static bool IsPermissionGranted(Context context, string permission) => ContextCompat.CheckSelfPermission(context, permission) == Permission.Granted;

		public static bool IsPermissionInManifest(Context context, string permission)
		{
			string manifest = Path.Combine(ResourceFiles.Root, "AndroidManifest.xml");
			if (!File.Exists(manifest))
				return false;
			XNamespace android = "http://schemas.android.com/apk/res/android";
			return XDocument.Load(manifest).Root.Elements("uses-permission")
				.Any(e => string.Equals((string)e.Attribute(android + "name"), permission, StringComparison.OrdinalIgnoreCase));
		}
	}
}
