// Stand-in for Microsoft.AppCenter.Analytics.Analytics: keeps the events the app tracks, in order, as
// an offline App Center would before sending them.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter.Analytics
{
	public static partial class Analytics
	{
		static readonly List<KeyValuePair<string, IDictionary<string, string>>> events = new List<KeyValuePair<string, IDictionary<string, string>>>();

		public static IReadOnlyList<KeyValuePair<string, IDictionary<string, string>>> TrackedEvents
		{
			get
			{
				lock (events)
					return events.ToArray();
			}
		}

		public static void TrackEvent(string name, IDictionary<string, string> properties = null)
		{
			lock (events)
				events.Add(new KeyValuePair<string, IDictionary<string, string>>(name, properties));
		}

		// App Center answers enabled once the service has been started.
		public static Task<bool> IsEnabledAsync() => Task.FromResult(AppCenter.StartedServices.Contains(typeof(Analytics)));
	}
}
