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

		public ActionBarDrawerToggle(Activity activity, AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
		{
			this.drawerLayout = drawerLayout;
			DrawerArrowDrawable = new DrawerArrowDrawable(activity);
		}

		public bool DrawerIndicatorEnabled { get; set; } = true;

		public DrawerArrowDrawable DrawerArrowDrawable { get; set; }

		public void SyncState()
		{
			DrawerArrowDrawable.Progress = drawerLayout.IsDrawerOpen((int)GravityFlags.Start) ? 1 : 0;
		}

		public virtual void OnDrawerOpened(View drawerView) => DrawerArrowDrawable.Progress = 1;

		public virtual void OnDrawerClosed(View drawerView) => DrawerArrowDrawable.Progress = 0;

		public virtual void OnDrawerSlide(View drawerView, float slideOffset) => DrawerArrowDrawable.Progress = Math.Min(1f, Math.Max(0f, slideOffset));

		public virtual void OnDrawerStateChanged(int newState)
		{
		}
	}
}
