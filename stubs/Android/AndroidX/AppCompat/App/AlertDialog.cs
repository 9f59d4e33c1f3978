// Stand-in for AndroidX.AppCompat.App.AlertDialog (Xamarin.AndroidX.AppCompat): a dialog with a title,
// a message, a single-choice list and up to three buttons, made by its Builder. Pressing a button
// (GetButton(...).PerformClick()) calls the listener with the dialog as sender and dismisses it.
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
	public partial class AlertDialog : Dialog
	{
		const int ButtonPositive = -1;
		const int ButtonNegative = -2;
		const int ButtonNeutral = -3;

		readonly Button positive;
		readonly Button negative;
		readonly Button neutral;

		protected AlertDialog(Context context) : base(context)
		{
			positive = new Button(context) { Visibility = ViewStates.Gone };
			negative = new Button(context) { Visibility = ViewStates.Gone };
			neutral = new Button(context) { Visibility = ViewStates.Gone };
		}

		public string Title { get; private set; }

		public string Message { get; private set; }

		public ListView ListView { get; private set; }

		/// <summary>
		/// The buttons exist once Create has run, so this returns them before Show; in the library
		/// the buttons are made when the dialog is first shown, and GetButton returns null until
		/// then.
		/// </summary>
		public Button GetButton(int whichButton)
		{
			switch (whichButton)
			{
				case ButtonPositive:
					return positive;
				case ButtonNegative:
					return negative;
				case ButtonNeutral:
					return neutral;
			}
			return null;
		}

		void SetButton(Button button, int which, string text, EventHandler<DialogClickEventArgs> handler)
		{
			if (text == null)
				return;
			button.Text = text;
			button.Visibility = ViewStates.Visible;
			button.Click += (sender, e) =>
			{
				handler?.Invoke(this, new DialogClickEventArgs(which));
				Dismiss();
			};
		}

		public partial class Builder : Java.Lang.Object
		{
			readonly Context context;
			string title;
			string message;
			string[] items;
			int checkedItem = -1;
			EventHandler<DialogClickEventArgs> itemHandler;
			string positiveText;
			string negativeText;
			string neutralText;
			EventHandler<DialogClickEventArgs> positiveHandler;
			EventHandler<DialogClickEventArgs> negativeHandler;
			EventHandler<DialogClickEventArgs> neutralHandler;
			bool cancelable = true;
			View view;

			public Builder(Context context)
			{
				this.context = context;
			}

			public Context Context => context;

			public Builder SetTitle(string title)
			{
				this.title = title;
				return this;
			}

			public Builder SetTitle(int titleId) => SetTitle(context.GetString(titleId));

			public Builder SetMessage(string message)
			{
				this.message = message;
				return this;
			}

			public Builder SetMessage(int messageId) => SetMessage(context.GetString(messageId));

			public Builder SetCancelable(bool cancelable)
			{
				this.cancelable = cancelable;
				return this;
			}

			public Builder SetView(View view)
			{
				this.view = view;
				return this;
			}

			public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
			{
				this.items = items;
				this.checkedItem = checkedItem;
				itemHandler = handler;
				return this;
			}

			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				positiveText = text;
				positiveHandler = handler;
				return this;
			}

			public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(context.GetString(textId), handler);

			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				negativeText = text;
				negativeHandler = handler;
				return this;
			}

			public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(context.GetString(textId), handler);

			public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				neutralText = text;
				neutralHandler = handler;
				return this;
			}

			protected virtual AlertDialog NewDialog(Context context) => new AlertDialog(context);

			public AlertDialog Create()
			{
				var dialog = NewDialog(context);
				dialog.Title = title;
				dialog.Message = message;
				dialog.SetCancelable(cancelable);
				dialog.SetButton(dialog.positive, ButtonPositive, positiveText, positiveHandler);
				dialog.SetButton(dialog.negative, ButtonNegative, negativeText, negativeHandler);
				dialog.SetButton(dialog.neutral, ButtonNeutral, neutralText, neutralHandler);
				if (items != null)
				{
					var list = new ListView(context);
					list.ChoiceMode = ChoiceMode.Single;
					list.Adapter = new ArrayAdapter<string>(context, Android.Resource.Layout.SimpleListItemSingleChoice, items);
					if (checkedItem >= 0)
						list.SetItemChecked(checkedItem, true);
					var handler = itemHandler;
					list.ItemClick += (sender, e) =>
					{
						list.SetItemChecked(e.Position, true);
						handler?.Invoke(dialog, new DialogClickEventArgs(e.Position));
					};
					dialog.ListView = list;
				}
				var content = new LinearLayout(context) { Orientation = Orientation.Vertical };
				if (title != null)
					content.AddView(new TextView(context) { Text = title });
				if (message != null)
					content.AddView(new TextView(context) { Text = message });
				if (dialog.ListView != null)
					content.AddView(dialog.ListView);
				if (view != null)
					content.AddView(view);
				content.AddView(dialog.neutral);
				content.AddView(dialog.negative);
				content.AddView(dialog.positive);
				dialog.SetContentView(content);
				return dialog;
			}

			public AlertDialog Show()
			{
				var dialog = Create();
				dialog.Show();
				return dialog;
			}
		}
	}
}
