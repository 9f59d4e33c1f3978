// Stand-in for Android.Content.PM.PackageManager: the app's package name and version, read from its
// Resources/AndroidManifest.xml (or AndroidManifest.xml beside the program) when there is one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Content.PM
{
	public partial class PackageManager : Java.Lang.Object
	{
		internal static readonly PackageManager Instance = new PackageManager();
		static PackageInfo info;

		static PackageInfo Info
		{
			get
			{
				if (info != null)
					return info;
				var i = new PackageInfo { PackageName = "app", VersionName = "1.0", VersionCode = 1 };
				foreach (string path in new[] { Path.Combine(Android.Content.Res.ResourceFiles.Root, "AndroidManifest.xml"), Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml"), Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml") })
				{
					if (!File.Exists(path))
						continue;
					var manifest = XDocument.Load(path).Root;
					XNamespace android = "http://schemas.android.com/apk/res/android";
					i.PackageName = (string)manifest.Attribute("package") ?? i.PackageName;
					i.VersionName = (string)manifest.Attribute(android + "versionName") ?? i.VersionName;
					if (int.TryParse((string)manifest.Attribute(android + "versionCode"), out int code))
						i.VersionCode = code;
					i.RequestedPermissions = manifest.Elements("uses-permission").Select(e => (string)e.Attribute(android + "name")).ToList();
					break;
				}
				return info = i;
			}
		}

		internal static string AppPackageName => Info.PackageName;

		public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
		{
			if (packageName != Info.PackageName)
				throw new NameNotFoundException(packageName);
			return Info;
		}

		public PackageInfo GetPackageInfo(string packageName, int flags) => GetPackageInfo(packageName, (PackageInfoFlags)flags);

		public const string FeatureCameraFlash = "android.hardware.camera.flash";

		/// <summary>Hardware the stand-in phone has (none unless the host adds some).</summary>
		public static ISet<string> Features { get; } = new HashSet<string>();

		public bool HasSystemFeature(string name) => Features.Contains(name);

		/// <summary>The types of the loaded assemblies (those that load).</summary>
		internal static IEnumerable<Type> AppTypes()
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = assembly.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types.Where(t => t != null).ToArray();
				}
				foreach (var t in types)
					yield return t;
			}
		}

		/// <summary>The app's activities whose [IntentFilter] takes the intent: its action and categories, and its data's scheme, host and path.</summary>
		public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) => AppTypes()
			.Where(t => typeof(Android.App.Activity).IsAssignableFrom(t) && t.GetCustomAttributes<Android.App.IntentFilterAttribute>(false).Any(f => f.Actions != null && f.Actions.Contains(intent.Action)
				&& intent.Categories.All(c => f.Categories?.Contains(c) == true)
				&& (intent.Data == null ? f.DataScheme == null : f.DataScheme == intent.Data.Scheme && (f.DataHost == null || string.Equals(f.DataHost, intent.Data.Host, StringComparison.OrdinalIgnoreCase)) && (f.DataPaths == null || f.DataPaths.Contains(intent.Data.Path)))))
			.Select(t => new ResolveInfo { ActivityType = t })
			.ToList();

		/// <summary>
		/// Both overloads search only the loaded assemblies' own activity types and never check the
		/// intent's MIME type, unlike Android, which matches against every installed app and also
		/// checks the filters' data types.
		/// </summary>
		public IList<ResolveInfo> QueryIntentActivities(Intent intent, int flags) => QueryIntentActivities(intent, (PackageInfoFlags)flags);

		/// <summary>An intent for the app's [Activity(MainLauncher = true)].</summary>
		public Intent GetLaunchIntentForPackage(string packageName)
		{
			if (packageName != Info.PackageName)
				return null;
			var launcher = AppTypes().FirstOrDefault(t => t.GetCustomAttribute<Android.App.ActivityAttribute>(false)?.MainLauncher == true);
			if (launcher == null)
				return null;
			// No flags are set on this intent, unlike Android's getLaunchIntentForPackage, which
			// adds FLAG_ACTIVITY_NEW_TASK.
			var intent = new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher);
			intent.ComponentType = launcher;
			return intent;
		}

		/// <summary>The application's info; its MetaData are the app's [MetaData] attributes.</summary>
		public ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags)
		{
			if (packageName != Info.PackageName)
				throw new NameNotFoundException(packageName);
			var info = new ApplicationInfo { PackageName = packageName };
			if ((flags & PackageInfoFlags.MetaData) != 0)
			{
				info.MetaData = new Android.OS.Bundle();
				var holders = AppDomain.CurrentDomain.GetAssemblies().Cast<ICustomAttributeProvider>().Concat(AppTypes().Where(t => typeof(Android.App.Application).IsAssignableFrom(t)));
				foreach (var holder in holders)
				{
					object[] attributes;
					try
					{
						attributes = holder.GetCustomAttributes(typeof(Android.App.MetaDataAttribute), false);
					}
					catch (Exception)
					{
						continue;
					}
					// Every value goes in as a string, unlike Android, which keeps integer,
					// boolean and float meta-data values typed.
					foreach (Android.App.MetaDataAttribute m in attributes)
						info.MetaData.PutString(m.Name, m.Value);
				}
			}
			return info;
		}

		public ApplicationInfo GetApplicationInfo(string packageName, int flags) => GetApplicationInfo(packageName, (PackageInfoFlags)flags);

		// Android's runtime ("dangerous") permissions wait for the person (the host's grants); the others the app
		// requests in its manifest are granted at install.
		static readonly ISet<string> dangerous = ("READ_CALENDAR WRITE_CALENDAR CAMERA READ_CONTACTS WRITE_CONTACTS GET_ACCOUNTS ACCESS_FINE_LOCATION ACCESS_COARSE_LOCATION "
			+ "ACCESS_BACKGROUND_LOCATION ACCESS_MEDIA_LOCATION RECORD_AUDIO READ_PHONE_STATE READ_PHONE_NUMBERS CALL_PHONE ANSWER_PHONE_CALLS READ_CALL_LOG WRITE_CALL_LOG "
			+ "USE_SIP PROCESS_OUTGOING_CALLS BODY_SENSORS SEND_SMS RECEIVE_SMS READ_SMS RECEIVE_WAP_PUSH RECEIVE_MMS READ_EXTERNAL_STORAGE WRITE_EXTERNAL_STORAGE "
			+ "ACTIVITY_RECOGNITION READ_MEDIA_IMAGES READ_MEDIA_VIDEO READ_MEDIA_AUDIO POST_NOTIFICATIONS BLUETOOTH_SCAN BLUETOOTH_CONNECT BLUETOOTH_ADVERTISE NEARBY_WIFI_DEVICES")
			.Split(' ').Select(p => "android.permission." + p).ToHashSet();

		public Permission CheckPermission(string permName, string packageName) => Android.App.AndroidRuntime.GrantedPermissions.Contains(permName) || (!dangerous.Contains(permName) && Info.RequestedPermissions.Contains(permName)) ? Permission.Granted : Permission.Denied;

		public partial class NameNotFoundException : Android.Util.AndroidRuntimeException
		{
			public NameNotFoundException(string name) : base(name)
			{
			}
		}
	}

	public partial class ResolveInfo : Java.Lang.Object
	{
		public Type ActivityType { get; set; }
	}

	public partial class ApplicationInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }

		public Android.OS.Bundle MetaData { get; set; }

		// The app is installed as a release build: not debuggable.
		public ApplicationInfoFlags Flags { get; set; }
	}

	[Flags]
	public enum ApplicationInfoFlags
	{
		Debuggable = 2,
	}

	public partial class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }

		public string VersionName { get; set; }

		public int VersionCode { get; set; }

		public IList<string> RequestedPermissions { get; set; } = new List<string>();

		/// <summary>
		/// This is just VersionCode widened, unlike Android, which also puts versionCodeMajor in
		/// the upper 32 bits.
		/// </summary>
		public long LongVersionCode => VersionCode;

		/// <summary>
		/// Nothing in this stub sets FirstInstallTime or LastUpdateTime, so both read 0, unlike
		/// Android, which gives the real install and update times.
		/// </summary>
		public long FirstInstallTime { get; set; }

		public long LastUpdateTime { get; set; }
	}

	[Flags]
	public enum PackageInfoFlags
	{
		Activities = 1,
		Receivers = 2,
		Services = 4,
		Providers = 8,
		Instrumentation = 16,
		Signatures = 64,
		MetaData = 128,
		Permissions = 4096,
	}

	public enum Permission
	{
		Denied = -1,
		Granted = 0,
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
		User = 2,
		Behind = 3,
		Sensor = 4,
		Nosensor = 5,
		SensorLandscape = 6,
		SensorPortrait = 7,
		ReverseLandscape = 8,
		ReversePortrait = 9,
		FullSensor = 10,
		UserLandscape = 11,
		UserPortrait = 12,
		FullUser = 13,
		Locked = 14,
	}

	[Flags]
	public enum ConfigChanges
	{
		Mcc = 1,
		Mnc = 2,
		Locale = 4,
		Touchscreen = 8,
		Keyboard = 16,
		KeyboardHidden = 32,
		Navigation = 64,
		Orientation = 128,
		ScreenLayout = 256,
		UiMode = 512,
		ScreenSize = 1024,
		SmallestScreenSize = 2048,
		Density = 4096,
		LayoutDirection = 8192,
		FontScale = 1073741824,
	}

	public enum LaunchMode
	{
		Multiple = 0,
		SingleTop = 1,
		SingleTask = 2,
		SingleInstance = 3,
	}
}
