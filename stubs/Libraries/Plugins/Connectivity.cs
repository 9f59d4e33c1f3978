// Stand-in for Xam.Plugin.Connectivity (Plugin.Connectivity): the device's network state. The device here
// is online; the host can change that (SetConnected), which raises ConnectivityChanged as the plugin does.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Net;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity
{
	public static partial class CrossConnectivity
	{
		static readonly ConnectivityImplementation implementation = new ConnectivityImplementation();

		public static IConnectivity Current => implementation;

		/// <summary>Called by the host to take the device off or back on line.</summary>
		public static void SetConnected(bool isConnected) => implementation.SetConnected(isConnected);
	}

	public partial class ConnectivityImplementation : IConnectivity
	{
		public bool IsConnected { get; private set; } = true;

		public event ConnectivityChangedEventHandler ConnectivityChanged;

		// As the plugin on Android: the type of the phone's active network.
		public IEnumerable<ConnectionType> ConnectionTypes
		{
			get
			{
				var manager = (ConnectivityManager)Android.App.Application.Context.GetSystemService(Context.ConnectivityService);
				var network = manager.ActiveNetworkInfo;
				if (!IsConnected || network == null)
					yield break;
				switch (network.Type)
				{
					case ConnectivityType.Wifi:
						yield return ConnectionType.WiFi;
						break;
					case ConnectivityType.Mobile:
						yield return ConnectionType.Cellular;
						break;
					case ConnectivityType.Ethernet:
						yield return ConnectionType.Desktop;
						break;
				}
			}
		}

		internal void SetConnected(bool isConnected)
		{
			if (IsConnected == isConnected)
				return;
			IsConnected = isConnected;
			ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = isConnected });
		}
	}
}
