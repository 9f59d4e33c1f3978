// Stand-in for Android.App.Dialog and the Android.Content dialog interfaces: a window with its own view
// tree; showing it adds it to AndroidRuntime.Dialogs (so the host can list it), dismissing removes it.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	public partial class Dialog : Java.Lang.Object, IDialogInterface
	{
		bool created;
		IDialogInterfaceOnDismissListener dismissListener;
		IDialogInterfaceOnCancelListener cancelListener;
		IDialogInterfaceOnShowListener showListener;

		public Dialog(Context context)
		{
			Context = context;
			Window = new Window(context);
		}

		/// <summary>
		/// The theme resource id is ignored in this stub, unlike Android, which applies it to the
		/// dialog's window.
		/// </summary>
		public Dialog(Context context, int themeResId) : this(context)
		{
		}

		protected Dialog(Context context, bool cancelable, EventHandler cancelHandler) : this(context)
		{
			Cancelable = cancelable;
			if (cancelHandler != null)
				CancelEvent += cancelHandler;
		}

		protected Dialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public Context Context { get; }

		public Window Window { get; }

		public LayoutInflater LayoutInflater => Window.LayoutInflater;

		public bool IsShowing { get; private set; }

		public bool Cancelable { get; private set; } = true;

		public bool CanceledOnTouchOutside { get; private set; } = true;

		public Activity OwnerActivity => Context as Activity;

		public string Title { get; private set; }

		public virtual void SetTitle(string title) => Title = title;

		public virtual void SetTitle(int titleId) => Title = Context.GetString(titleId);

		public void SetCancelable(bool flag) => Cancelable = flag;

		public bool RequestWindowFeature(int featureId) => Window.RequestFeature((WindowFeatures)featureId);

		public void SetCanceledOnTouchOutside(bool cancel) => CanceledOnTouchOutside = cancel;

		public void SetContentView(int layoutResID)
		{
			Window.ContentParent.RemoveAllViews();
			Window.LayoutInflater.Inflate(layoutResID, Window.ContentParent, true);
		}

		public void SetContentView(View view)
		{
			Window.ContentParent.RemoveAllViews();
			Window.ContentParent.AddView(view);
		}

		public void SetContentView(View view, ViewGroup.LayoutParams @params)
		{
			Window.ContentParent.RemoveAllViews();
			Window.ContentParent.AddView(view, @params);
		}

		public View FindViewById(int id) => Window.FindViewById(id);

		public T FindViewById<T>(int id) where T : View => Window.FindViewById<T>(id);

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart()
		{
		}

		protected virtual void OnStop()
		{
		}

		public virtual void Create()
		{
			if (created)
				return;
			created = true;
			OnCreate(null);
		}

		public virtual void Show()
		{
			if (IsShowing)
				return;
			Create();
			OnStart();
			IsShowing = true;
			AndroidRuntime.dialogs.Add(this);
			Window.Decor.attachedToWindow = true;
			Window.Decor.DispatchAttached(true);
			LayoutPass.Run(Window.DecorView, true);
			showListener?.OnShow(this);
			ShowEvent?.Invoke(this, EventArgs.Empty);
			AndroidRuntime.OnChanged();
		}

		/// <summary>
		/// This only clears IsShowing and leaves the dialog in AndroidRuntime.Dialogs, so a later
		/// Show runs OnStart, the show listener and ShowEvent again. In Android, show after hide
		/// only makes the window visible again.
		/// </summary>
		public virtual void Hide()
		{
			IsShowing = false;
		}

		public virtual void Dismiss()
		{
			if (!AndroidRuntime.dialogs.Remove(this) && !IsShowing)
				return;
			IsShowing = false;
			OnStop();
			Window.Decor.DispatchAttached(false);
			Window.Decor.attachedToWindow = false;
			dismissListener?.OnDismiss(this);
			DismissEvent?.Invoke(this, EventArgs.Empty);
			AndroidRuntime.OnChanged();
		}

		public virtual void Cancel()
		{
			cancelListener?.OnCancel(this);
			CancelEvent?.Invoke(this, EventArgs.Empty);
			Dismiss();
		}

		public virtual void OnBackPressed()
		{
			if (Cancelable)
				Cancel();
		}

		public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => dismissListener = listener;

		public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => cancelListener = listener;

		public void SetOnShowListener(IDialogInterfaceOnShowListener listener) => showListener = listener;

		public event EventHandler DismissEvent;

		public event EventHandler CancelEvent;

		public event EventHandler ShowEvent;
	}
}
