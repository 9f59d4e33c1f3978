// Stand-in for Xam.Plugin.Connectivity's Plugin.Connectivity.Abstractions: the connectivity interface and
// its change event.
using System;
using System.Collections.Generic;

namespace Plugin.Connectivity.Abstractions
{
	public partial interface IConnectivity
	{
		bool IsConnected { get; }

		IEnumerable<ConnectionType> ConnectionTypes { get; }

		event ConnectivityChangedEventHandler ConnectivityChanged;
	}

	/// <summary>
	/// The plugin's enum also has Wimax, Other and Bluetooth.
	/// </summary>
	public enum ConnectionType
	{
		Cellular,
		WiFi,
		Desktop,
	}

	public delegate void ConnectivityChangedEventHandler(object sender, ConnectivityChangedEventArgs e);

	public partial class ConnectivityChangedEventArgs : EventArgs
	{
		public bool IsConnected { get; set; }
	}
}
