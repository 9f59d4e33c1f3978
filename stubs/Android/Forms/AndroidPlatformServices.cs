// Stand-in for the platform services Xamarin.Forms.Platform.Android gives the Forms core: main-thread
// dispatch through the UI looper, timers, hashes, named sizes and colours, resource streams.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	internal sealed partial class AndroidPlatformServices : IPlatformServices
	{
		readonly Context context;

		public AndroidPlatformServices(Context context)
		{
			this.context = context;
		}

		public bool IsInvokeRequired => Looper.MainLooper != null && Looper.MyLooper() != Looper.MainLooper;

		public string RuntimePlatform => Device.Android;

		/// <summary>
		/// Fixed to Light, whereas Forms on Android reads the night mode of the current
		/// configuration, so Dark never appears here.
		/// </summary>
		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public void BeginInvokeOnMainThread(Action action) => Handler.PostToMain(action, 0);

		public Ticker CreateTicker() => new AndroidTicker();

		public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

		public string GetHash(string input)
		{
			using (var sha = SHA256.Create())
				return Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
		}

		/// <summary>
		/// Forms on Android returns an MD5 hex digest here, but this stub returns the SHA-256 hex
		/// digest, 64 characters instead of 32.
		/// </summary>
		string IPlatformServices.GetMD5Hash(string input) => GetHash(input);

		// The sizes Forms on Android gives a named font size, in scaled pixels.
		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size)
			{
				case NamedSize.Default:
					return typeof(Button).IsAssignableFrom(targetElementType) ? 14 : typeof(Label).IsAssignableFrom(targetElementType) ? 14 : 18;
				case NamedSize.Micro:
					return 10;
				case NamedSize.Small:
					return 14;
				case NamedSize.Medium:
					return 17;
				case NamedSize.Large:
					return 22;
				case NamedSize.Body:
					return 16;
				case NamedSize.Caption:
					return 12;
				case NamedSize.Header:
					return 96;
				case NamedSize.Subtitle:
					return 16;
				case NamedSize.Title:
					return 24;
			}
			throw new ArgumentOutOfRangeException(nameof(size));
		}

		/// <summary>
		/// Always Color.Default, whereas Forms on Android maps known Android colour names to their
		/// colours.
		/// </summary>
		public Color GetNamedColor(string name) => Color.Default;

		public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
		{
			using (var client = new HttpClient())
			{
				var response = await client.GetAsync(uri, cancellationToken).ConfigureAwait(false);
				if (!response.IsSuccessStatusCode)
					return null;
				return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
			}
		}

		public IIsolatedStorageFile GetUserStoreForApplication() => new StorageFile(context.FilesDir.AbsolutePath);

		public void OpenUriAction(Uri uri)
		{
			context.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(uri.ToString())).AddFlags(ActivityFlags.NewTask));
		}

		public void StartTimer(TimeSpan interval, Func<bool> callback)
		{
			Action tick = null;
			tick = () =>
			{
				if (callback())
					Handler.PostToMain(tick, (long)interval.TotalMilliseconds);
			};
			Handler.PostToMain(tick, (long)interval.TotalMilliseconds);
		}

		public void QuitApplication()
		{
			(context as global::Android.App.Activity)?.FinishAffinity();
		}

		/// <summary>
		/// Always a zero size, whereas Forms on Android measures the native view within the
		/// constraints.
		/// </summary>
		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);

		// The app's private files folder as Forms' isolated storage.
		sealed class StorageFile : IIsolatedStorageFile
		{
			readonly string root;

			public StorageFile(string root)
			{
				this.root = root;
			}

			string Full(string path) => Path.Combine(root, path);

			public Task CreateDirectoryAsync(string path)
			{
				Directory.CreateDirectory(Full(path));
				return Task.CompletedTask;
			}

			public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

			public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

			public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

			public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access));

			public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
		}

		// Forms' animation ticker, driven by the UI looper at 60 frames a second.
		sealed class AndroidTicker : Ticker
		{
			bool running;

			protected override void EnableTimer()
			{
				running = true;
				Action frame = null;
				frame = () =>
				{
					if (!running)
						return;
					SendSignals();
					Handler.PostToMain(frame, 16);
				};
				Handler.PostToMain(frame, 16);
			}

			protected override void DisableTimer() => running = false;
		}
	}

	// The screen of the device stand-in, as Forms sees it.
	internal sealed partial class AndroidDeviceInfo : DeviceInfo
	{
		readonly Context context;

		public AndroidDeviceInfo(Context context)
		{
			this.context = context;
		}

		public override Size PixelScreenSize
		{
			get
			{
				var m = context.Resources.DisplayMetrics;
				return new Size(m.WidthPixels, m.HeightPixels);
			}
		}

		public override Size ScaledScreenSize
		{
			get
			{
				var m = context.Resources.DisplayMetrics;
				return new Size(m.WidthPixels / m.Density, m.HeightPixels / m.Density);
			}
		}

		public override double ScalingFactor => context.Resources.DisplayMetrics.Density;
	}
}
