// Stand-in for LocalyticsXamarin.Android.Localytics: the Localytics session as an offline service. It
// keeps the options, the integration and push registration, and the in-app message activity; no push
// campaign or in-app message ever arrives.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using AndroidX.Core.App;

namespace LocalyticsXamarin.Android
{
	public static partial class Localytics
	{
		static readonly Dictionary<string, string> options = new Dictionary<string, string>();

		public static event Func<NotificationCompat.Builder, PushCampaign, NotificationCompat.Builder> WillShowPushNotification;

		public static IReadOnlyDictionary<string, string> Options => options;

		public static Application IntegratedApplication { get; private set; }

		public static bool PushRegistered { get; private set; }

		public static Activity InAppMessageDisplayActivity { get; private set; }

		public static Intent LastIntent { get; private set; }

		public static void SetOption(string key, string value) => options[key] = value;

		public static void AutoIntegrate(Application application) => IntegratedApplication = application;

		public static void RegisterPush() => PushRegistered = true;

		public static void OnNewIntent(Activity activity, Intent intent) => LastIntent = intent;

		public static void SetInAppMessageDisplayActivity(Activity activity) => InAppMessageDisplayActivity = activity;

		/// <summary>Asks the app whether to hold session-start messages back; offline there are none to show.</summary>
		public static void TriggerInAppMessagesForSessionStart()
		{
			LocalyticsXamarin.Shared.LocalyticsSDK.InAppDelaySessionStartMessagesDelegate?.Invoke();
		}
	}
}
