// Stand-in for Android.Gms.Analytics.GoogleAnalytics and Tracker (Xamarin.GooglePlayServices.Analytics):
// trackers keep their fields and record every hit they are sent (nothing leaves the device).
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Gms.Analytics
{
	public partial class GoogleAnalytics : Java.Lang.Object
	{
		static GoogleAnalytics instance;
		readonly List<Tracker> trackers = new List<Tracker>();

		GoogleAnalytics(Context context)
		{
			Context = context;
		}

		public Context Context { get; }

		public int LocalDispatchPeriod { get; private set; } = 1800;

		public IReadOnlyList<Tracker> Trackers => trackers;

		public static GoogleAnalytics GetInstance(Context context) => instance ??= new GoogleAnalytics(context);

		public void SetLocalDispatchPeriod(int dispatchPeriodInSeconds) => LocalDispatchPeriod = dispatchPeriodInSeconds;

		public Tracker NewTracker(string trackingId)
		{
			var tracker = new Tracker(trackingId);
			trackers.Add(tracker);
			return tracker;
		}
	}

	public partial class Tracker : Java.Lang.Object
	{
		readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		readonly List<IDictionary<string, string>> hits = new List<IDictionary<string, string>>();

		internal Tracker(string trackingId)
		{
			fields["&tid"] = trackingId;
			fields["&cid"] = Guid.NewGuid().ToString();
		}

		// Every hit sent, each with the tracker's fields at the time merged under its own.
		public IReadOnlyList<IDictionary<string, string>> Hits => hits;

		public bool ExceptionReportingEnabled { get; private set; }

		public bool AutoActivityTrackingEnabled { get; private set; }

		public bool AdvertisingIdCollectionEnabled { get; private set; }

		public void Set(string key, string value)
		{
			if (key == null)
				throw new ArgumentNullException(nameof(key), "Key should be non-null");
			if (value == null)
				fields.Remove(key);
			else
				fields[key] = value;
		}

		public string Get(string key) => key != null && fields.TryGetValue(key, out var value) ? value : null;

		public void SetScreenName(string screenName) => Set("&cd", screenName);

		/// <summary>
		/// Only the flag is kept here; the real tracker also installs an uncaught-exception handler
		/// that reports crashes.
		/// </summary>
		public void EnableExceptionReporting(bool enable) => ExceptionReportingEnabled = enable;

		public void EnableAutoActivityTracking(bool enabled) => AutoActivityTrackingEnabled = enabled;

		public void EnableAdvertisingIdCollection(bool enabled) => AdvertisingIdCollectionEnabled = enabled;

		/// <summary>
		/// Hits are only recorded here; the real tracker queues them for dispatch to Google
		/// Analytics.
		/// </summary>
		public void Send(IDictionary<string, string> @params)
		{
			var hit = new Dictionary<string, string>(fields);
			if (@params != null)
				foreach (var pair in @params)
					hit[pair.Key] = pair.Value;
			hits.Add(hit);
		}
	}
}
