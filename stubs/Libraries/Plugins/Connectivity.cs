// Stand-in for Xam.Plugin.Connectivity (Plugin.Connectivity): the device's network state. The device here
// is online; the host can change that (SetConnected), which raises ConnectivityChanged as the plugin does.
using System;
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

		internal void SetConnected(bool isConnected)
		{
			if (IsConnected == isConnected)
				return;
			IsConnected = isConnected;
			ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = isConnected });
		}
	}
}
