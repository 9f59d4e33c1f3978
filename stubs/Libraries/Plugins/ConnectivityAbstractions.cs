// Stand-in for Xam.Plugin.Connectivity's Plugin.Connectivity.Abstractions: the connectivity interface and
// its change event.
using System;

namespace Plugin.Connectivity.Abstractions
{
	public partial interface IConnectivity
	{
		bool IsConnected { get; }

		event ConnectivityChangedEventHandler ConnectivityChanged;
	}

	public delegate void ConnectivityChangedEventHandler(object sender, ConnectivityChangedEventArgs e);

	public partial class ConnectivityChangedEventArgs : EventArgs
	{
		public bool IsConnected { get; set; }
	}
}
