// Stand-in for Android.App's DownloadManager, AlarmManager and PendingIntent: downloads and alarms are
// recorded for the host (nothing is fetched or fired by itself); a PendingIntent holds its intent.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
	public partial class DownloadManager : Java.Lang.Object
	{
		internal static readonly DownloadManager Instance = new DownloadManager();
		readonly List<Request> requests = new List<Request>();

		/// <summary>The downloads asked for; the id of each is its index + 1.</summary>
		public IReadOnlyList<Request> Requests => requests;

		public long Enqueue(Request request)
		{
			requests.Add(request);
			return requests.Count;
		}

		public partial class Request : Java.Lang.Object
		{
			readonly Dictionary<string, string> headers = new Dictionary<string, string>();

			public Request(Android.Net.Uri uri)
			{
				Uri = uri;
			}

			public Android.Net.Uri Uri { get; }

			public IReadOnlyDictionary<string, string> Headers => headers;

			public string MimeType { get; private set; }

			public string Title { get; private set; }

			public string Description { get; private set; }

			public DownloadVisibility NotificationVisibility { get; private set; }

			public string DestinationDirectory { get; private set; }

			public string DestinationSubPath { get; private set; }

			public bool ScannedByMediaScanner { get; private set; }

			public Request AddRequestHeader(string header, string value)
			{
				headers[header] = value;
				return this;
			}

			public Request SetMimeType(string mimeType)
			{
				MimeType = mimeType;
				return this;
			}

			public Request SetTitle(string title)
			{
				Title = title;
				return this;
			}

			public Request SetDescription(string description)
			{
				Description = description;
				return this;
			}

			public Request SetNotificationVisibility(DownloadVisibility visibility)
			{
				NotificationVisibility = visibility;
				return this;
			}

			public Request SetDestinationInExternalPublicDir(string dirType, string subPath)
			{
				DestinationDirectory = dirType;
				DestinationSubPath = subPath;
				return this;
			}

			public void AllowScanningByMediaScanner() => ScannedByMediaScanner = true;
		}
	}

	public enum DownloadVisibility
	{
		Visible = 0,
		VisibleNotifyCompleted = 1,
		Hidden = 2,
		VisibleNotifyOnlyCompletion = 3,
	}

	public partial class AlarmManager : Java.Lang.Object
	{
		internal static readonly AlarmManager Instance = new AlarmManager();
		readonly List<(AlarmType type, long triggerAtMillis, PendingIntent operation)> alarms = new List<(AlarmType, long, PendingIntent)>();

		/// <summary>The alarms set (what would fire, when).</summary>
		public IReadOnlyList<(AlarmType type, long triggerAtMillis, PendingIntent operation)> Alarms => alarms;

		/// <summary>
		/// Each call adds a new entry, so setting an alarm again for the same PendingIntent leaves
		/// both in Alarms, unlike Android, which first cancels the earlier alarm for that
		/// PendingIntent.
		/// </summary>
		public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation) => alarms.Add((type, triggerAtMillis, operation));

		public void Cancel(PendingIntent operation) => alarms.RemoveAll(a => a.operation == operation);
	}

	public enum AlarmType
	{
		RtcWakeup = 0,
		Rtc = 1,
		ElapsedRealtimeWakeup = 2,
		ElapsedRealtime = 3,
	}

	public sealed partial class PendingIntent : Java.Lang.Object
	{
		PendingIntent(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			Context = context;
			RequestCode = requestCode;
			Intent = intent;
			Flags = flags;
		}

		public Context Context { get; }

		public int RequestCode { get; }

		public Intent Intent { get; }

		public PendingIntentFlags Flags { get; }

		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, requestCode, intent, flags);

		/// <summary>
		/// Builds a new PendingIntent on every call and ignores flags such as NoCreate or
		/// UpdateCurrent, and Send on the result starts an activity, unlike Android, which sends a
		/// broadcast for a PendingIntent got from GetBroadcast.
		/// </summary>
		public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, requestCode, intent, flags);

		/// <summary>Does what the intent says (the host calls it when an alarm or notification fires).</summary>
		public void Send() => Context.StartActivity(Intent);
	}

	[Flags]
	public enum PendingIntentFlags
	{
		OneShot = 1073741824,
		NoCreate = 536870912,
		CancelCurrent = 268435456,
		UpdateCurrent = 134217728,
		Immutable = 67108864,
	}
}
