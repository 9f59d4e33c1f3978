// Stand-in for Android.Widget.Toast: a shown toast's text is recorded (AndroidRuntime-side: Toast.Shown).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	public partial class Toast : Java.Lang.Object
	{
		static readonly List<string> shown = new List<string>();

		public Toast(Context context)
		{
			Context = context;
		}

		public Context Context { get; }

		public string Text { get; private set; }

		public ToastLength Duration { get; set; }

		public View View { get; set; }

		public GravityFlags Gravity { get; private set; }

		/// <summary>The texts of all toasts shown, oldest first.</summary>
		public static IReadOnlyList<string> Shown => shown;

		public static string LastText => shown.Count == 0 ? null : shown[shown.Count - 1];

		public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { Text = text, Duration = duration };

		public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context.GetString(resId), duration);

		public static Toast MakeText(Context context, Java.Lang.ICharSequence text, ToastLength duration) => MakeText(context, text?.ToString(), duration);

		public void SetText(string s) => Text = s;

		public void SetText(int resId) => Text = Context.GetString(resId);

		public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) => Gravity = gravity;

		public void Show()
		{
			// Show only appends the toast's text, or its custom TextView's text, to Shown, whereas
			// Android queues the toast to be displayed.
			shown.Add(Text ?? (View as TextView)?.Text);
			AndroidRuntime.OnChanged();
		}

		/// <summary>
		/// An empty body here; Android's Cancel hides a toast that is showing or removes one that
		/// is still queued.
		/// </summary>
		public void Cancel()
		{
		}
	}

	public enum ToastLength
	{
		Short = 0,
		Long = 1,
	}
}
