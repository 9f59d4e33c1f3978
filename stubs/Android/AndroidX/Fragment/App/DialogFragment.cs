// Stand-in for AndroidX.Fragment.App.DialogFragment (Xamarin.AndroidX.Fragment): a fragment that shows
// the dialog it makes in OnCreateDialog while it is started, and goes when that dialog is dismissed.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace AndroidX.Fragment.App
{
	public partial class DialogFragment : Fragment, IDialogInterfaceOnDismissListener
	{
		public DialogFragment()
		{
		}

		protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public Dialog Dialog { get; private set; }

		public bool Cancelable { get; set; } = true;

		public bool ShowsDialog { get; set; } = true;

		// True from Show until the fragment is dismissed.
		public bool IsShown { get; private set; }

		public virtual Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			return new Dialog(Context);
		}

		public virtual void Show(FragmentManager manager, string tag)
		{
			IsShown = true;
			manager.BeginTransaction().Add(this, tag).Commit();
		}

		public virtual void Dismiss() => DismissInternal(false);

		public virtual void DismissAllowingStateLoss() => DismissInternal(true);

		void DismissInternal(bool allowStateLoss)
		{
			if (!IsShown)
				return;
			IsShown = false;
			Dialog?.Dismiss();
			if (FragmentManager != null)
			{
				var transaction = FragmentManager.BeginTransaction().Remove(this);
				if (allowStateLoss)
					transaction.CommitAllowingStateLoss();
				else
					transaction.Commit();
			}
		}

		internal override void BeforeCreateView()
		{
			if (ShowsDialog && Dialog == null)
			{
				Dialog = OnCreateDialog(null);
				Dialog?.SetCancelable(Cancelable);
				Dialog?.SetOnDismissListener(this);
			}
		}

		/// <summary>As Android: the dialog dismissed while its view lives (a button, Back) dismisses the fragment.</summary>
		public virtual void OnDismiss(IDialogInterface dialog)
		{
			if (dialog == Dialog)
				DismissInternal(true);
		}

		public override void OnStart()
		{
			base.OnStart();
			Dialog?.Show();
		}

		public override void OnStop()
		{
			base.OnStop();
			Dialog?.Hide();
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
			if (Dialog != null)
			{
				var dialog = Dialog;
				Dialog = null;
				dialog.Dismiss();
			}
		}
	}
}
