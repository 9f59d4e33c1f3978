// Stand-in for Firebase.Analytics.FirebaseAnalytics (Xamarin.Firebase.Analytics): records the events
// logged and the user properties set (nothing leaves the device).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Firebase.Analytics
{
	public sealed partial class FirebaseAnalytics : Java.Lang.Object
	{
		static FirebaseAnalytics instance;
		readonly List<(string Name, Bundle Parameters)> events = new List<(string, Bundle)>();
		readonly Dictionary<string, string> userProperties = new Dictionary<string, string>();

		FirebaseAnalytics()
		{
		}

		public static FirebaseAnalytics GetInstance(Context context) => instance ??= new FirebaseAnalytics();

		/// <summary>
		/// Not part of the Firebase class; it lets the events recorded by this stub be read back.
		/// </summary>
		public IReadOnlyList<(string Name, Bundle Parameters)> LoggedEvents => events;

		public IReadOnlyDictionary<string, string> UserProperties => userProperties;

		public void LogEvent(string name, Bundle @params)
		{
			if (string.IsNullOrEmpty(name))
				return;
			events.Add((name, @params));
		}

		public void SetUserProperty(string name, string value)
		{
			if (value == null)
				userProperties.Remove(name);
			else
				userProperties[name] = value;
		}
	}
}
