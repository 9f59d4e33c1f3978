// Stand-in for Firebase.Messaging.FirebaseMessaging (Xamarin.Firebase.Messaging): the registration token
// is the FIREBASE_MESSAGING_TOKEN setting of the environment, empty when it is not set.
using System;
using Android.Gms.Tasks;

namespace Firebase.Messaging
{
	public partial class FirebaseMessaging : Java.Lang.Object
	{
		FirebaseMessaging()
		{
		}

		public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

		public Task GetToken()
		{
			var task = new CompletableTask();
			task.SetResult(new Java.Lang.String(Environment.GetEnvironmentVariable("FIREBASE_MESSAGING_TOKEN") ?? ""));
			return task;
		}
	}
}
