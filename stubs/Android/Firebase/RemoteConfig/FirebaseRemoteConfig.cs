// Stand-in for Firebase.RemoteConfig.FirebaseRemoteConfig (Xamarin.Firebase.Config): values come from the
// defaults set on it; there is no Remote Config server here, so a fetch fails and the values stay the
// defaults.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Gms.Tasks;

namespace Firebase.RemoteConfig
{
	public partial class FirebaseRemoteConfig : Java.Lang.Object
	{
		public const int LastFetchStatusSuccess = -1;
		public const int LastFetchStatusNoFetchYet = 0;
		public const int LastFetchStatusFailure = 1;
		public const int LastFetchStatusThrottled = 2;
		public const string DefaultValueForString = "";
		public const bool DefaultValueForBoolean = false;

		readonly Dictionary<string, string> defaults = new Dictionary<string, string>();
		readonly RemoteConfigInfo info = new RemoteConfigInfo();

		FirebaseRemoteConfig()
		{
		}

		public static FirebaseRemoteConfig Instance { get; } = new FirebaseRemoteConfig();

		public IFirebaseRemoteConfigInfo Info => info;

		public Task EnsureInitialized()
		{
			var task = new CompletableTask();
			task.SetResult(info);
			return task;
		}

		/// <summary>
		/// Always fails and marks the last fetch as a failure, whereas Firebase fetches from the
		/// server and activates the values it gets.
		/// </summary>
		public Task FetchAndActivate()
		{
			info.LastFetchStatus = LastFetchStatusFailure;
			var task = new CompletableTask();
			task.SetException(new FirebaseRemoteConfigClientException("The client had an error while calling the backend!"));
			return task;
		}

		public Task SetDefaultsAsync(IDictionary<string, Java.Lang.Object> defaults)
		{
			this.defaults.Clear();
			foreach (var pair in defaults)
				this.defaults[pair.Key] = pair.Value?.ToString();
			var task = new CompletableTask();
			task.SetResult(null);
			return task;
		}

		public ICollection<string> GetKeysByPrefix(string prefix)
		{
			return defaults.Keys.Where(k => k.StartsWith(prefix ?? "", StringComparison.Ordinal)).ToList();
		}

		/// <summary>
		/// Only defaults are read here; in Firebase, activated remote values come before the
		/// defaults.
		/// </summary>
		public string GetString(string key) => defaults.TryGetValue(key, out var value) && value != null ? value : DefaultValueForString;

		public bool GetBoolean(string key)
		{
			if (!defaults.TryGetValue(key, out var value) || value == null)
				return DefaultValueForBoolean;
			switch (value.ToLowerInvariant())
			{
				case "1":
				case "true":
				case "t":
				case "yes":
				case "y":
				case "on":
					return true;
				case "0":
				case "false":
				case "f":
				case "no":
				case "n":
				case "off":
				case "":
					return false;
			}
			throw new Java.Lang.IllegalArgumentException("[Value: " + value + "] cannot be converted to a boolean.");
		}

		sealed class RemoteConfigInfo : Java.Lang.Object, IFirebaseRemoteConfigInfo
		{
			public int LastFetchStatus { get; set; } = LastFetchStatusNoFetchYet;

			public long FetchTimeMillis => -1;
		}
	}

	public partial interface IFirebaseRemoteConfigInfo : Android.Runtime.IJavaObject
	{
		int LastFetchStatus { get; }

		long FetchTimeMillis { get; }
	}

	public partial class FirebaseRemoteConfigClientException : Java.Lang.Exception
	{
		public FirebaseRemoteConfigClientException(string detailMessage) : base(detailMessage)
		{
		}
	}
}
