// Stand-in for AndroidX.AppCompat.App.ActionBar (Xamarin.AndroidX.AppCompat): the action bar an
// AppCompatActivity makes from its Toolbar; it keeps the display options and custom view it is given.
using System;
using Android.Graphics.Drawables;
using Android.Views;

namespace AndroidX.AppCompat.App
{
	public partial class ActionBar : Java.Lang.Object
	{
		readonly AndroidX.AppCompat.Widget.Toolbar toolbar;

		internal ActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
		{
			this.toolbar = toolbar;
			// As AppCompat's ToolbarWidgetWrapper: a toolbar that already shows a navigation icon
			// keeps it, with home-as-up on.
			homeAsUpIndicator = toolbar.NavigationIcon;
			DisplayHomeAsUpEnabled = toolbar.NavigationIcon != null;
		}

		public bool DisplayHomeAsUpEnabled { get; private set; }

		public bool HomeButtonEnabled { get; private set; }

		public bool DisplayShowTitleEnabled { get; private set; } = true;

		public bool DisplayShowCustomEnabled { get; private set; }

		public View CustomView { get; private set; }

		public Drawable BackgroundDrawable { get; private set; }

		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
		{
			DisplayHomeAsUpEnabled = showHomeAsUp;
			UpdateNavigationIcon();
		}

		Drawable homeAsUpIndicator;

		// Set by a drawer toggle (its arrow); null brings back the theme's up arrow.
		internal void SetHomeAsUpIndicatorDrawable(Drawable indicator)
		{
			homeAsUpIndicator = indicator;
			UpdateNavigationIcon();
		}

		// As AppCompat's ToolbarWidgetWrapper: with home-as-up shown, the toolbar's navigation icon
		// is the up indicator (the theme's back arrow unless one was set); without it, none.
		void UpdateNavigationIcon()
		{
			toolbar.NavigationIcon = DisplayHomeAsUpEnabled
				? homeAsUpIndicator ?? new AndroidX.AppCompat.Graphics.Drawable.DrawerArrowDrawable(toolbar.Context) { Progress = 1 }
				: null;
		}

		public void SetHomeButtonEnabled(bool enabled) => HomeButtonEnabled = enabled;

		public void SetDisplayShowTitleEnabled(bool showTitle) => DisplayShowTitleEnabled = showTitle;

		public void SetDisplayShowCustomEnabled(bool showCustom)
		{
			DisplayShowCustomEnabled = showCustom;
			if (CustomView != null)
				CustomView.Visibility = showCustom ? ViewStates.Visible : ViewStates.Gone;
		}

		// The custom view goes into the toolbar, as AppCompat's ToolbarWidgetWrapper puts it.
		public void SetCustomView(View view, LayoutParams layoutParams)
		{
			if (CustomView?.Parent == toolbar)
				toolbar.RemoveView(CustomView);
			CustomView = view;
			if (view != null)
			{
				view.LayoutParameters = layoutParams;
				toolbar.AddView(view);
				view.Visibility = DisplayShowCustomEnabled ? ViewStates.Visible : ViewStates.Gone;
			}
		}

		public void SetBackgroundDrawable(Drawable d)
		{
			BackgroundDrawable = d;
			toolbar.Background = d;
		}

		public new partial class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height)
			{
			}
		}
	}
}
