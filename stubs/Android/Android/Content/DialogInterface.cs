// Stand-in for Android.Content's dialog interfaces and DialogClickEventArgs.
using System;
using Android.Runtime;

namespace Android.Content
{
	public partial interface IDialogInterface : IJavaObject
	{
		void Cancel();
		void Dismiss();
	}

	public partial interface IDialogInterfaceOnClickListener : IJavaObject
	{
		void OnClick(IDialogInterface dialog, int which);
	}

	public partial interface IDialogInterfaceOnDismissListener : IJavaObject
	{
		void OnDismiss(IDialogInterface dialog);
	}

	public partial interface IDialogInterfaceOnCancelListener : IJavaObject
	{
		void OnCancel(IDialogInterface dialog);
	}

	public partial interface IDialogInterfaceOnShowListener : IJavaObject
	{
		void OnShow(IDialogInterface dialog);
	}

	public partial interface IDialogInterfaceOnMultiChoiceClickListener : IJavaObject
	{
		void OnClick(IDialogInterface dialog, int which, bool isChecked);
	}

	public partial class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which)
		{
			Which = which;
		}

		public int Which { get; }
	}

	public enum DialogButtonType
	{
		Positive = -1,
		Negative = -2,
		Neutral = -3,
	}
}
