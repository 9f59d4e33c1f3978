/*
 * Records, at construction, the first address that DNS returns for the device's own host name. The
 * lookup runs synchronously. ConnectionType is never assigned, so it stays null.
 */
using Android.Net;
using Android.Content;
using System.Net;

namespace TelmeZo.Infrastructure
{
  public class NetworkInformation
  {
    public NetworkInformation()
    {
      IPAddress[] adds = Dns.GetHostAddresses(Dns.GetHostName());
      IP = adds?[0]?.ToString();
    }
    public string IP { get; }
    public string ConnectionType { get; }
  }
}
