// Stand-in for AndroidX.Fragment.App.FragmentActivity (Xamarin.AndroidX.Fragment): an activity whose
// SupportFragmentManager follows its lifecycle and whose back press pops the fragment back stack first.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
	public partial class FragmentActivity : Activity
	{
		FragmentManager fragments;
		readonly Dictionary<int, Fragment> resultFragments = new Dictionary<int, Fragment>();
		readonly Dictionary<int, Fragment> permissionFragments = new Dictionary<int, Fragment>();

		static FragmentActivity()
		{
			LayoutInflater.FragmentFactory = AndroidX.Fragment.App.FragmentManager.InflateFragment;
		}

		public FragmentActivity()
		{
		}

		protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public FragmentManager SupportFragmentManager => fragments ??= new FragmentManager(this);

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SupportFragmentManager.DispatchState(Fragment.Created);
		}

		protected override void OnStart()
		{
			base.OnStart();
			SupportFragmentManager.DispatchState(Fragment.ActivityCreated);
			SupportFragmentManager.DispatchState(Fragment.Started);
		}

		// As in AndroidX, the fragments resume after the activity's own OnResume.
		protected override void OnPostResume()
		{
			base.OnPostResume();
			SupportFragmentManager.DispatchState(Fragment.Resumed);
		}

		protected override void OnPause()
		{
			// The fragments are taken down before the activity's own OnPause here (and likewise in
			// OnStop and OnDestroy below), whereas AndroidX runs the activity's method first and
			// dispatches to its fragments afterwards.
			SupportFragmentManager.DispatchState(Fragment.Started);
			base.OnPause();
		}

		protected override void OnStop()
		{
			SupportFragmentManager.DispatchState(Fragment.ActivityCreated);
			base.OnStop();
		}

		protected override void OnDestroy()
		{
			SupportFragmentManager.DispatchState(Fragment.Initializing);
			base.OnDestroy();
		}

		public override void OnBackPressed()
		{
			if (SupportFragmentManager.HandleBack())
				return;
			base.OnBackPressed();
		}

		public void StartActivityFromFragment(Fragment fragment, Intent intent, int requestCode)
		{
			if (requestCode >= 0)
				resultFragments[requestCode] = fragment;
			StartActivityForResult(intent, requestCode);
		}

		internal void RequestPermissionsFromFragment(Fragment fragment, string[] permissions, int requestCode)
		{
			permissionFragments[requestCode] = fragment;
			RequestPermissions(permissions, requestCode);
		}

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
		{
			if (permissionFragments.TryGetValue(requestCode, out var fragment))
			{
				permissionFragments.Remove(requestCode);
				fragment.OnRequestPermissionsResult(requestCode, permissions, grantResults);
				return;
			}
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			if (resultFragments.TryGetValue(requestCode, out var fragment))
			{
				resultFragments.Remove(requestCode);
				fragment.OnActivityResult(requestCode, (int)resultCode, data);
			}
		}

		public override void OnConfigurationChanged(Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);
			foreach (var fragment in SupportFragmentManager.Fragments)
				fragment.OnConfigurationChanged(newConfig);
		}
	}
}
