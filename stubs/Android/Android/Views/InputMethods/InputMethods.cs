// Stand-in for Android.Views.InputMethods: the soft keyboard manager (records whether the keyboard is shown and
// for which view), the IME action codes and the input connection wrapper.
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Views.InputMethods
{
	public partial class InputMethodManager : Java.Lang.Object
	{
		internal static readonly InputMethodManager Instance = new InputMethodManager();

		/// <summary>The view the keyboard is shown for (null when hidden).</summary>
		public View KeyboardTarget { get; private set; }

		public bool IsAcceptingText => KeyboardTarget != null;

		public bool IsActive => KeyboardTarget != null;

		public bool ShowSoftInput(View view, ShowFlags flags)
		{
			KeyboardTarget = view;
			return true;
		}

		public bool ShowSoftInput(View view, int flags) => ShowSoftInput(view, (ShowFlags)flags);

		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
		{
			bool shown = KeyboardTarget != null;
			KeyboardTarget = null;
			return shown;
		}

		public bool HideSoftInputFromWindow(IBinder windowToken, int flags) => HideSoftInputFromWindow(windowToken, (HideSoftInputFlags)flags);

		public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) => KeyboardTarget = KeyboardTarget == null ? View.Focused : null;

		public void ToggleSoftInput(int showFlags, int hideFlags) => ToggleSoftInput((ShowFlags)showFlags, (HideSoftInputFlags)hideFlags);

		public bool IsActiveFor(View view) => KeyboardTarget == view;
	}

	[Flags]
	public enum ShowFlags
	{
		None = 0,
		Implicit = 1,
		Forced = 2,
	}

	[Flags]
	public enum HideSoftInputFlags
	{
		None = 0,
		ImplicitOnly = 1,
		NotAlways = 2,
	}

	[Flags]
	public enum ImeAction
	{
		Unspecified = 0,
		None = 1,
		Go = 2,
		Search = 3,
		Send = 4,
		Next = 5,
		Done = 6,
		Previous = 7,
		ImeMaskAction = 255,
		ImeFlagNoExtractUi = 268435456,
		ImeFlagNoFullscreen = 33554432,
	}

	public partial class EditorInfo : Java.Lang.Object
	{
		public ImeAction ImeOptions { get; set; }

		public Android.Text.InputTypes InputType { get; set; }
	}

	public partial interface IInputConnection : IJavaObject
	{
		bool SendKeyEvent(KeyEvent e);
	}

	/// <summary>An input connection that hands each call on to the connection it wraps.</summary>
	public partial class InputConnectionWrapper : Java.Lang.Object, IInputConnection
	{
		readonly IInputConnection target;

		public InputConnectionWrapper(IInputConnection target, bool mutable)
		{
			this.target = target;
		}

		public virtual bool SendKeyEvent(KeyEvent e) => target.SendKeyEvent(e);
	}
}
