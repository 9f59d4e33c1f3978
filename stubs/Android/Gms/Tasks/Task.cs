// Stand-in for Android.Gms.Tasks (Xamarin.GooglePlayServices.Tasks): a Task that is completed with a
// result or an exception; completion listeners added to it are called on the UI thread once it is
// complete.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Android.Gms.Tasks
{
	public abstract partial class Task : Java.Lang.Object
	{
		public abstract bool IsComplete { get; }

		public abstract bool IsSuccessful { get; }

		public abstract bool IsCanceled { get; }

		public abstract Java.Lang.Object Result { get; }

		public abstract Java.Lang.Exception Exception { get; }

		public abstract Task AddOnCompleteListener(IOnCompleteListener listener);

		public abstract Task AddOnSuccessListener(IOnSuccessListener listener);

		public abstract Task AddOnFailureListener(IOnFailureListener listener);
	}

	// The Task the stand-ins hand out: completed once with SetResult or SetException.
	public sealed partial class CompletableTask : Task
	{
		readonly List<Action> pending = new List<Action>();
		Java.Lang.Object result;
		Java.Lang.Exception exception;
		bool complete;

		public override bool IsComplete => complete;

		public override bool IsSuccessful => complete && exception == null;

		public override bool IsCanceled => false;

		public override Java.Lang.Object Result
		{
			get
			{
				if (!complete)
					throw new Java.Lang.IllegalStateException("Task is not yet complete");
				if (exception != null)
					throw new RuntimeExecutionException(exception);
				return result;
			}
		}

		public override Java.Lang.Exception Exception => exception;

		public void SetResult(Java.Lang.Object value)
		{
			result = value;
			Complete();
		}

		public void SetException(Java.Lang.Exception value)
		{
			exception = value;
			Complete();
		}

		void Complete()
		{
			if (complete)
				throw new Java.Lang.IllegalStateException("Task is already complete");
			complete = true;
			foreach (var action in pending)
				Post(action);
			pending.Clear();
		}

		Task When(Action action)
		{
			if (complete)
				Post(action);
			else
				pending.Add(action);
			return this;
		}

		static void Post(Action action)
		{
			// With no synchronization context the listener runs at once on the calling thread,
			// even inside SetResult; the library posts listeners to the main thread.
			var context = SynchronizationContext.Current;
			if (context == null)
				action();
			else
				context.Post(_ => action(), null);
		}

		public override Task AddOnCompleteListener(IOnCompleteListener listener) => When(() => listener.OnComplete(this));

		public override Task AddOnSuccessListener(IOnSuccessListener listener) => When(() =>
		{
			if (IsSuccessful)
				listener.OnSuccess(result);
		});

		public override Task AddOnFailureListener(IOnFailureListener listener) => When(() =>
		{
			if (exception != null)
				listener.OnFailure(exception);
		});
	}

	public partial class RuntimeExecutionException : Java.Lang.RuntimeException
	{
		/// <summary>
		/// Only the cause's message is kept here; the library keeps the cause itself.
		/// </summary>
		public RuntimeExecutionException(Java.Lang.Throwable cause) : base(cause?.Message)
		{
		}
	}

	public partial interface IOnCompleteListener : IJavaObject
	{
		void OnComplete(Task task);
	}

	public partial interface IOnSuccessListener : IJavaObject
	{
		void OnSuccess(Java.Lang.Object result);
	}

	public partial interface IOnFailureListener : IJavaObject
	{
		void OnFailure(Java.Lang.Exception e);
	}
}
