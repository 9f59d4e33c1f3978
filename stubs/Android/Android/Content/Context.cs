// Stand-in for Android.Content.Context: the app's environment (resources, preferences, services,
// files), answered from the app's Resources folder and a data folder set by the host.
using System;
using System.IO;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.App;
using Android.Views;

namespace Android.Content
{
	public abstract partial class Context : Java.Lang.Object
	{
		public const string InputMethodService = "input_method";
		public const string LayoutInflaterService = "layout_inflater";
		public const string TelephonyService = "phone";
		public const string DownloadService = "download";
		public const string ConnectivityService = "connectivity";
		public const string WindowService = "window";
		public const string VibratorService = "vibrator";
		public const string AlarmService = "alarm";
		public const string ClipboardService = "clipboard";
		public const string LocationService = "location";
		public const string NotificationService = "notification";

		protected Context()
		{
		}

		protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public virtual Resources Resources => Resources.System;

		public virtual Context ApplicationContext => Android.App.Application.Context;

		public virtual string PackageName => PackageManager.AppPackageName;

		public virtual PackageManager PackageManager => PackageManager.Instance;

		public virtual ApplicationInfo ApplicationInfo => PackageManager.GetApplicationInfo(PackageName, 0);

		/// <summary>
		/// Each read makes a new theme, so a style applied to one is gone on the next read, unlike
		/// Android, which hands back the same theme object each time.
		/// </summary>
		public virtual Resources.Theme Theme => Resources.NewTheme();

		public virtual Java.IO.File FilesDir => Dir(Path.Combine(AndroidRuntime.DataDirectory, "files"));

		public virtual Java.IO.File DataDir => Dir(AndroidRuntime.DataDirectory);

		public virtual Java.IO.File ExternalCacheDir => Dir(Path.Combine(AndroidRuntime.DataDirectory, "external", "cache"));

		public virtual Java.IO.File CacheDir => Dir(Path.Combine(AndroidRuntime.DataDirectory, "cache"));

		static Java.IO.File Dir(string path)
		{
			Directory.CreateDirectory(path);
			return new Java.IO.File(path);
		}

		public string GetString(int resId) => Resources.GetString(resId);

		public Android.Graphics.Color GetColor(int id) => Resources.GetColor(id);

		public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

		public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);

		public virtual Java.IO.File GetFileStreamPath(string name) => new Java.IO.File(Path.Combine(FilesDir.AbsolutePath, name));

		public virtual Stream OpenFileInput(string name)
		{
			string path = Path.Combine(FilesDir.AbsolutePath, name);
			if (!File.Exists(path))
				throw new Java.IO.FileNotFoundException(path + " (No such file or directory)");
			return File.OpenRead(path);
		}

		public virtual Stream OpenFileOutput(string name, FileCreationMode mode)
		{
			string path = Path.Combine(FilesDir.AbsolutePath, name);
			return (mode & FileCreationMode.Append) != 0 ? new FileStream(path, FileMode.Append) : File.Create(path);
		}

		public virtual bool DeleteFile(string name)
		{
			string path = Path.Combine(FilesDir.AbsolutePath, name);
			if (!File.Exists(path))
				return false;
			File.Delete(path);
			return true;
		}

		public virtual Java.Lang.Object GetSystemService(string name) => AndroidRuntime.GetSystemService(this, name);

		public virtual void StartActivity(Intent intent) => AndroidRuntime.StartActivity(this, intent, -1, null);

		public virtual void StartActivity(Type type) => StartActivity(new Intent(this, type));

		public virtual void SendBroadcast(Intent intent) => AndroidRuntime.SendBroadcast(this, intent);
	}
}
