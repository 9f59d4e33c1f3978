// Stand-in for the pre-AndroidX Android.Support.V7.App.AlertDialog: the AndroidX AlertDialog under its
// old name; its Builder makes dialogs of this type.
using System;
using Android.Content;

namespace Android.Support.V7.App
{
	public partial class AlertDialog : AndroidX.AppCompat.App.AlertDialog
	{
		protected AlertDialog(Context context) : base(context)
		{
		}

		public new partial class Builder : AndroidX.AppCompat.App.AlertDialog.Builder
		{
			public Builder(Context context) : base(context)
			{
			}

			protected override AndroidX.AppCompat.App.AlertDialog NewDialog(Context context) => new AlertDialog(context);

			public new AlertDialog Create() => (AlertDialog)base.Create();

			public new AlertDialog Show() => (AlertDialog)base.Show();
		}
	}
}
