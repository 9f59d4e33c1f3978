// Stand-in for Android.Net.ConnectivityManager: the network is the machine's (connected when any network
// interface other than loopback is up, or always when the host says so).
using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace Android.Net
{
	public partial class ConnectivityManager : Java.Lang.Object
	{
		internal static readonly ConnectivityManager Instance = new ConnectivityManager();

		/// <summary>Set by the host to say whether the phone is online (null: ask the machine).</summary>
		public static bool? Online { get; set; }

		static bool IsOnline => Online ?? NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up);

		/// <summary>The proxy the machine's environment names (http_proxy), or null.</summary>
		public ProxyInfo DefaultProxy
		{
			get
			{
				string proxy = System.Environment.GetEnvironmentVariable("http_proxy") ?? System.Environment.GetEnvironmentVariable("HTTP_PROXY");
				return proxy != null && System.Uri.TryCreate(proxy, System.UriKind.Absolute, out var uri) ? new ProxyInfo(uri.Host, uri.Port) : null;
			}
		}

		public NetworkInfo ActiveNetworkInfo => IsOnline ? new NetworkInfo() : null;
	}

	public partial class ProxyInfo : Java.Lang.Object
	{
		public ProxyInfo(string host, int port)
		{
			Host = host;
			Port = port;
		}

		public string Host { get; }

		public int Port { get; }
	}

	public partial class NetworkInfo : Java.Lang.Object
	{
		public bool IsConnected => true;

		public bool IsConnectedOrConnecting => true;

		public bool IsAvailable => true;

		public ConnectivityType Type => ConnectivityType.Wifi;
	}

	public enum ConnectivityType
	{
		Mobile = 0,
		Wifi = 1,
		Ethernet = 9,
	}
}
