// Stand-in for Android.OS's device facts (Build, Environment), Vibrator and VibrationEffect. The stand-in
// phone reports Android 10 (API 29); vibrations are recorded.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;

namespace Android.OS
{
	public static partial class Build
	{
		public static string Model { get; set; } = "Stand-in Phone";

		public static string Brand { get; set; } = "generic";

		public static string Manufacturer { get; set; } = "generic";

		public static string Device { get; set; } = "generic";

		public static partial class VERSION
		{
			public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.Q;

			public static string Release => "10";
		}
	}

	public enum BuildVersionCodes
	{
		JellyBeanMr1 = 17,
		JellyBeanMr2 = 18,
		Kitkat = 19,
		Lollipop = 21,
		LollipopMr1 = 22,
		M = 23,
		N = 24,
		NMr1 = 25,
		O = 26,
		OMr1 = 27,
		P = 28,
		Q = 29,
		R = 30,
	}

	public static partial class Environment
	{
		public static readonly string DirectoryDownloads = "Download";
		public static readonly string DirectoryPictures = "Pictures";

		/// <summary>External storage: a folder "external" beside the app's data folder.</summary>
		public static Java.IO.File ExternalStorageDirectory => Dir(Path.Combine(Android.App.AndroidRuntime.DataDirectory, "external"));

		public static Java.IO.File GetExternalStoragePublicDirectory(string type) => Dir(Path.Combine(ExternalStorageDirectory.AbsolutePath, type));

		public static string ExternalStorageState => "mounted";

		static Java.IO.File Dir(string path)
		{
			// The folder is created on every call; Android's Environment does not create these
			// directories.
			Directory.CreateDirectory(path);
			return new Java.IO.File(path);
		}
	}

	public partial class Vibrator : Java.Lang.Object
	{
		internal static readonly Vibrator Instance = new Vibrator();
		readonly List<VibrationEffect> vibrations = new List<VibrationEffect>();

		public static Vibrator FromContext(Context context) => (Vibrator)context.GetSystemService(Context.VibratorService);

		public bool HasVibrator => true;

		/// <summary>Every vibration asked for.</summary>
		public IReadOnlyList<VibrationEffect> Vibrations => vibrations;

		public void Vibrate(VibrationEffect vibe) => vibrations.Add(vibe);

		public void Vibrate(long milliseconds) => vibrations.Add(VibrationEffect.CreateOneShot(milliseconds, VibrationEffect.DefaultAmplitude));

		public void Cancel()
		{
		}
	}

	public partial class VibrationEffect : Java.Lang.Object
	{
		public const int DefaultAmplitude = -1;

		VibrationEffect(long milliseconds, int amplitude)
		{
			Milliseconds = milliseconds;
			Amplitude = amplitude;
		}

		public long Milliseconds { get; }

		public int Amplitude { get; }

		/// <summary>
		/// No arguments are checked here; Android throws IllegalArgumentException when milliseconds
		/// is not positive or when amplitude is neither DefaultAmplitude nor within 1 to 255.
		/// </summary>
		public static VibrationEffect CreateOneShot(long milliseconds, int amplitude) => new VibrationEffect(milliseconds, amplitude);
	}
}
