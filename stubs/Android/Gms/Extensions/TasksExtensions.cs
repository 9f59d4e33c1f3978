// Stand-in for Android.Gms.Extensions (Xamarin.GooglePlayServices.Tasks): awaiting a Gms Task.
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Android.Gms.Extensions
{
	public static partial class TasksExtensions
	{
		public static Task<Java.Lang.Object> AsAsync(this Android.Gms.Tasks.Task task)
		{
			var source = new TaskCompletionSource<Java.Lang.Object>();
			task.AddOnCompleteListener(new Listener(source));
			return source.Task;
		}

		public static TaskAwaiter<Java.Lang.Object> GetAwaiter(this Android.Gms.Tasks.Task task) => task.AsAsync().GetAwaiter();

		sealed class Listener : Java.Lang.Object, Android.Gms.Tasks.IOnCompleteListener
		{
			readonly TaskCompletionSource<Java.Lang.Object> source;

			public Listener(TaskCompletionSource<Java.Lang.Object> source)
			{
				this.source = source;
			}

			public void OnComplete(Android.Gms.Tasks.Task task)
			{
				if (task.IsSuccessful)
					source.TrySetResult(task.Result);
				else
					source.TrySetException(task.Exception ?? new Exception("Task failed"));
			}
		}
	}
}
