// Stand-in for Android.Gms.Maps.MapView (Xamarin.GooglePlayServices.Maps): a FrameLayout holding one
// GoogleMap, handed to GetMapAsync callbacks on the UI thread once the view is created.
using System;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Gms.Maps
{
	public partial class MapView : FrameLayout
	{
		readonly GoogleMap map = new GoogleMap();

		public MapView(Context context) : base(context)
		{
		}

		public MapView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected MapView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public bool Created { get; private set; }

		public bool Resumed { get; private set; }

		public void OnCreate(Bundle savedInstanceState) => Created = true;

		public void OnResume() => Resumed = true;

		public void OnPause() => Resumed = false;

		public void OnDestroy() => Created = false;

		public void OnLowMemory()
		{
		}

		public void OnSaveInstanceState(Bundle outState)
		{
		}

		public void GetMapAsync(IOnMapReadyCallback callback)
		{
			var sync = SynchronizationContext.Current;
			if (sync == null)
				callback.OnMapReady(map);
			else
				sync.Post(_ =>
				{
					// A map view destroyed before its map is ready calls nobody back.
					if (Created)
						callback.OnMapReady(map);
				}, null);
		}
	}
}
