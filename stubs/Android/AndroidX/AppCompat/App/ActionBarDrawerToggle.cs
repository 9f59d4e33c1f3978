// Stand-in for AndroidX.AppCompat.App.ActionBarDrawerToggle (Xamarin.AndroidX.AppCompat): ties a
// DrawerLayout to the action bar's home button; its arrow follows the drawer state.
using System;
using Android.App;
using Android.Views;
using AndroidX.AppCompat.Graphics.Drawable;

namespace AndroidX.AppCompat.App
{
	public partial class ActionBarDrawerToggle : Java.Lang.Object, AndroidX.DrawerLayout.Widget.DrawerLayout.IDrawerListener
	{
		readonly AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout;
		readonly Activity activity;
		bool drawerIndicatorEnabled = true;

		public ActionBarDrawerToggle(Activity activity, AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
		{
			this.activity = activity;
			this.drawerLayout = drawerLayout;
			DrawerArrowDrawable = new DrawerArrowDrawable(activity);
		}

		public bool DrawerIndicatorEnabled
		{
			get => drawerIndicatorEnabled;
			set
			{
				drawerIndicatorEnabled = value;
				UpdateIndicator();
			}
		}

		public DrawerArrowDrawable DrawerArrowDrawable { get; set; }

		public void SyncState()
		{
			DrawerArrowDrawable.Progress = drawerLayout.IsDrawerOpen((int)GravityFlags.Start) ? 1 : 0;
			UpdateIndicator();
		}

		// As AppCompat's toggle: the action bar's up indicator is the drawer arrow while the
		// indicator is enabled, else the theme's up arrow.
		void UpdateIndicator()
		{
			(activity as AppCompatActivity)?.SupportActionBar?.SetHomeAsUpIndicatorDrawable(drawerIndicatorEnabled ? DrawerArrowDrawable : null);
		}

		public virtual void OnDrawerOpened(View drawerView) => DrawerArrowDrawable.Progress = 1;

		public virtual void OnDrawerClosed(View drawerView) => DrawerArrowDrawable.Progress = 0;

		public virtual void OnDrawerSlide(View drawerView, float slideOffset) => DrawerArrowDrawable.Progress = Math.Min(1f, Math.Max(0f, slideOffset));

		public virtual void OnDrawerStateChanged(int newState)
		{
		}
	}
}
