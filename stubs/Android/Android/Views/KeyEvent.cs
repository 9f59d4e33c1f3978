// Stand-in for Android.Views.KeyEvent: a key press made by the host (action and key code).
using System;

namespace Android.Views
{
	public partial class KeyEvent : InputEvent
	{
		public KeyEvent(KeyEventActions action, Keycode code)
		{
			Action = action;
			KeyCode = code;
		}

		public KeyEventActions Action { get; }

		public Keycode KeyCode { get; }

		public int RepeatCount => 0;
	}

	public enum KeyEventActions
	{
		Down = 0,
		Up = 1,
		Multiple = 2,
	}

	public enum Keycode
	{
		Unknown = 0,
		Back = 4,
		Del = 67,
		Enter = 66,
		Menu = 82,
		Search = 84,
		Tab = 61,
		Space = 62,
		DpadUp = 19,
		DpadDown = 20,
		DpadLeft = 21,
		DpadRight = 22,
		VolumeUp = 24,
		VolumeDown = 25,
	}
}
