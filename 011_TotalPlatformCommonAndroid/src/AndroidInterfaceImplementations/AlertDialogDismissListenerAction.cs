/*
 * Adapts a .NET delegate to Android's dialog dismiss listener interface, so a lambda can be passed
 * wherever an IDialogInterfaceOnDismissListener is expected.
 */
using Android.Content;
using Java.Lang;
using System;
using EAction = System.Action<Android.Content.IDialogInterface>;

namespace TotalPlatformCommon.Android.AndroidInterfaceImplementations
{
	public class AlertDialogDismissListenerAction : Java.Lang.Object, IDialogInterfaceOnDismissListener
	{
		private readonly System.Action<IDialogInterface> onDismissAction;

		public AlertDialogDismissListenerAction(EAction onDismissAction)
			: base()
		{
			this.onDismissAction = onDismissAction;
		}

		public void OnDismiss(IDialogInterface dialog)
		{
			// A null delegate makes dismissal do nothing.
			onDismissAction?.Invoke(dialog);
		}
	}
}
