// Stand-in for Microsoft.AppCenter.Crashes.Crashes: keeps the errors the app tracks while enabled and,
// once started, writes an unhandled exception to a report file in the app's files folder, which the next
// session reads as its last-session crash.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.AppCenter.Crashes
{
	public static partial class Crashes
	{
		static readonly List<KeyValuePair<Exception, IDictionary<string, string>>> errors = new List<KeyValuePair<Exception, IDictionary<string, string>>>();
		static bool enabled = true;
		static ErrorReport lastSessionReport;

		public static IReadOnlyList<KeyValuePair<Exception, IDictionary<string, string>>> TrackedErrors
		{
			get
			{
				lock (errors)
					return errors.ToArray();
			}
		}

		static string ReportFile => Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, "appcenter-crash.txt");

		internal static void OnStart()
		{
			if (File.Exists(ReportFile))
			{
				lastSessionReport = new ErrorReport(File.ReadAllText(ReportFile), File.GetLastWriteTimeUtc(ReportFile));
				File.Delete(ReportFile);
			}
			AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
			{
				if (enabled)
					File.WriteAllText(ReportFile, e.ExceptionObject.ToString());
			};
		}

		public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
		{
			if (!enabled)
				return;
			lock (errors)
				errors.Add(new KeyValuePair<Exception, IDictionary<string, string>>(exception, properties));
		}

		public static Task<bool> IsEnabledAsync() => Task.FromResult(enabled);

		public static Task SetEnabledAsync(bool value)
		{
			enabled = value;
			return Task.CompletedTask;
		}

		public static Task<bool> HasCrashedInLastSessionAsync() => Task.FromResult(lastSessionReport != null);

		public static Task<ErrorReport> GetLastSessionCrashReportAsync() => Task.FromResult(lastSessionReport);
	}
}
