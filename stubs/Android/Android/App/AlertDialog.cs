// Stand-in for Android.App.AlertDialog and its Builder: the dialog's view tree is built from what the builder
// was given (title, message, custom view, item list, buttons as Button views), so the host can list and press
// its buttons (GetButton(...).PerformClick()) or tap its items (ListView.TapItem).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public partial class AlertDialog : Dialog
	{
		readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();
		readonly Dictionary<int, (string text, EventHandler<DialogClickEventArgs> handler)> buttonSpecs = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
		LinearLayout panel;
		TextView messageView;
		View customView;
		string[] items;
		int checkedItem = -1;
		bool singleChoice;
		EventHandler<DialogClickEventArgs> itemHandler;

		protected AlertDialog(Context context) : base(context)
		{
		}

		protected AlertDialog(Context context, int themeResId) : base(context, themeResId)
		{
		}

		protected AlertDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public string Message { get; private set; }

		/// <summary>
		/// The icon is only stored here, since OnCreate never adds it to the view tree, while
		/// Android shows it beside the title.
		/// </summary>
		public Drawable Icon { get; private set; }

		public ListView ListView { get; private set; }

		public void SetMessage(string message)
		{
			Message = message;
			if (messageView != null)
				messageView.Text = message;
		}

		public void SetIcon(Drawable icon) => Icon = icon;

		public void SetIcon(int resId) => Icon = resId == 0 ? null : Context.Resources.GetDrawable(resId);

		public void SetView(View view) => customView = view;

		public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => buttonSpecs[whichButton] = (text, handler);

		public void SetButton(DialogButtonType whichButton, string text, EventHandler<DialogClickEventArgs> handler) => SetButton((int)whichButton, text, handler);

		/// <summary>
		/// Calling this builds the dialog's views through Create, so the buttons exist before Show,
		/// whereas Android returns null for every button until the dialog has been created.
		/// </summary>
		public Button GetButton(int whichButton)
		{
			Create();
			return buttons.TryGetValue(whichButton, out var b) ? b : null;
		}

		public Button GetButton(DialogButtonType whichButton) => GetButton((int)whichButton);

		internal void SetItems(string[] items, int checkedItem, bool singleChoice, EventHandler<DialogClickEventArgs> handler)
		{
			this.items = items;
			this.checkedItem = checkedItem;
			this.singleChoice = singleChoice;
			itemHandler = handler;
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			panel = new LinearLayout(Context) { Orientation = Orientation.Vertical };
			if (Title != null)
				panel.AddView(new TextView(Context) { Text = Title });
			if (Message != null)
				panel.AddView(messageView = new TextView(Context) { Text = Message });
			if (items != null)
			{
				ListView = new ListView(Context) { ChoiceMode = singleChoice ? ChoiceMode.Single : ChoiceMode.None };
				ListView.Adapter = new ItemAdapter(Context, items, singleChoice);
				if (checkedItem >= 0)
					ListView.SetItemChecked(checkedItem, true);
				ListView.ItemClick += (s, e) =>
				{
					itemHandler?.Invoke(this, new DialogClickEventArgs(e.Position));
					if (!singleChoice)
						Dismiss();
				};
				panel.AddView(ListView);
			}
			if (customView != null)
			{
				(customView.Parent as ViewGroup)?.RemoveView(customView);
				panel.AddView(customView);
			}
			var bar = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
			foreach (int which in new[] { (int)DialogButtonType.Neutral, (int)DialogButtonType.Negative, (int)DialogButtonType.Positive })
			{
				if (!buttonSpecs.TryGetValue(which, out var spec))
					continue;
				var button = new Button(Context) { Text = spec.text };
				int w = which;
				button.Click += (s, e) =>
				{
					buttonSpecs[w].handler?.Invoke(this, new DialogClickEventArgs(w));
					Dismiss();
				};
				buttons[which] = button;
				bar.AddView(button);
			}
			if (bar.ChildCount > 0)
				panel.AddView(bar);
			SetContentView(panel);
		}

		sealed class ItemAdapter : BaseAdapter
		{
			readonly Context context;
			readonly string[] items;
			readonly bool singleChoice;

			public ItemAdapter(Context context, string[] items, bool singleChoice)
			{
				this.context = context;
				this.items = items;
				this.singleChoice = singleChoice;
			}

			public override int Count => items.Length;

			public override Java.Lang.Object GetItem(int position) => items[position];

			public override long GetItemId(int position) => position;

			public override View GetView(int position, View convertView, ViewGroup parent) => singleChoice ? new RadioButton(context) { Text = items[position] } : new TextView(context) { Text = items[position] };
		}

		public partial class Builder : Java.Lang.Object
		{
			string title;
			string message;
			Drawable icon;
			View view;
			int viewLayout;
			bool cancelable = true;
			string[] items;
			int checkedItem = -1;
			bool singleChoice;
			EventHandler<DialogClickEventArgs> itemHandler;
			readonly Dictionary<int, (string, EventHandler<DialogClickEventArgs>)> buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
			IDialogInterfaceOnDismissListener dismissListener;
			IDialogInterfaceOnCancelListener cancelListener;
			EventHandler<DialogClickEventArgs> cancelHandler;

			public Builder(Context context)
			{
				Context = context;
			}

			/// <summary>
			/// The theme resource id is ignored in this stub, unlike Android, which styles the
			/// dialog with it.
			/// </summary>
			public Builder(Context context, int themeResId) : this(context)
			{
			}

			public Context Context { get; }

			public Builder SetTitle(string title) { this.title = title; return this; }
			public Builder SetTitle(int titleId) => SetTitle(Context.GetString(titleId));
			public Builder SetTitle(Java.Lang.ICharSequence title) => SetTitle(title?.ToString());
			public Builder SetMessage(string message) { this.message = message; return this; }
			public Builder SetMessage(int messageId) => SetMessage(Context.GetString(messageId));
			public Builder SetMessage(Java.Lang.ICharSequence message) => SetMessage(message?.ToString());
			public Builder SetIcon(Drawable icon) { this.icon = icon; return this; }
			public Builder SetIcon(int iconId) => SetIcon(iconId == 0 ? null : Context.Resources.GetDrawable(iconId));
			public Builder SetView(View view) { this.view = view; return this; }
			public Builder SetView(int layoutResId) { viewLayout = layoutResId; return this; }
			public Builder SetCancelable(bool cancelable) { this.cancelable = cancelable; return this; }

			Builder Button(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
			{
				buttons[(int)which] = (text, handler);
				return this;
			}

			static EventHandler<DialogClickEventArgs> Wrap(IDialogInterfaceOnClickListener l) => l == null ? null : (s, e) => l.OnClick((IDialogInterface)s, e.Which);

			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Positive, text, handler);
			public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Positive, Context.GetString(textId), handler);
			public Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) => Button(DialogButtonType.Positive, text, Wrap(listener));
			public Builder SetPositiveButton(int textId, IDialogInterfaceOnClickListener listener) => Button(DialogButtonType.Positive, Context.GetString(textId), Wrap(listener));
			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Negative, text, handler);
			public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Negative, Context.GetString(textId), handler);
			public Builder SetNegativeButton(string text, IDialogInterfaceOnClickListener listener) => Button(DialogButtonType.Negative, text, Wrap(listener));
			public Builder SetNegativeButton(int textId, IDialogInterfaceOnClickListener listener) => Button(DialogButtonType.Negative, Context.GetString(textId), Wrap(listener));
			public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Neutral, text, handler);
			public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Neutral, Context.GetString(textId), handler);
			public Builder SetNeutralButton(string text, IDialogInterfaceOnClickListener listener) => Button(DialogButtonType.Neutral, text, Wrap(listener));

			public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
			{
				this.items = items;
				singleChoice = false;
				itemHandler = handler;
				return this;
			}

			public Builder SetItems(int itemsId, EventHandler<DialogClickEventArgs> handler) => SetItems(Context.Resources.GetStringArray(itemsId), handler);

			public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
			{
				this.items = items;
				this.checkedItem = checkedItem;
				singleChoice = true;
				itemHandler = handler;
				return this;
			}

			public Builder SetSingleChoiceItems(int itemsId, int checkedItem, EventHandler<DialogClickEventArgs> handler) => SetSingleChoiceItems(Context.Resources.GetStringArray(itemsId), checkedItem, handler);

			public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener listener) { dismissListener = listener; return this; }

			public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { cancelListener = listener; return this; }

			public AlertDialog Create()
			{
				var d = new AlertDialog(Context);
				if (title != null)
					d.SetTitle(title);
				if (message != null)
					d.SetMessage(message);
				d.SetIcon(icon);
				if (view != null)
					d.SetView(view);
				else if (viewLayout != 0)
					d.SetView(LayoutInflater.From(Context).Inflate(viewLayout, null));
				d.SetCancelable(cancelable);
				if (items != null)
					d.SetItems(items, checkedItem, singleChoice, itemHandler);
				foreach (var pair in buttons)
					d.SetButton(pair.Key, pair.Value.Item1, pair.Value.Item2);
				if (dismissListener != null)
					d.SetOnDismissListener(dismissListener);
				if (cancelListener != null)
					d.SetOnCancelListener(cancelListener);
				return d;
			}

			public AlertDialog Show()
			{
				var d = Create();
				d.Show();
				return d;
			}
		}
	}
}
