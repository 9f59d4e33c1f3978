// Stand-in for LocalyticsXamarin.Shared.LocalyticsSDK: keeps the events tagged and the profile attributes
// set or incremented, per scope, as an offline Localytics would before uploading them.
using System;
using System.Collections.Generic;
using LocalyticsXamarin.Common;

namespace LocalyticsXamarin.Shared
{
	public partial class LocalyticsSDK
	{
		static LocalyticsSDK sharedInstance;
		readonly List<KeyValuePair<string, IDictionary<string, string>>> taggedEvents = new List<KeyValuePair<string, IDictionary<string, string>>>();
		readonly Dictionary<(XFLLProfileScope, string), object> profileAttributes = new Dictionary<(XFLLProfileScope, string), object>();

		public static LocalyticsSDK SharedInstance => sharedInstance ??= new LocalyticsSDK();

		public static Func<bool> InAppDelaySessionStartMessagesDelegate { get; set; }

		public IReadOnlyList<KeyValuePair<string, IDictionary<string, string>>> TaggedEvents => taggedEvents;

		public object GetProfileAttribute(string attribute, XFLLProfileScope scope) => profileAttributes.TryGetValue((scope, attribute), out var value) ? value : null;

		public void TagEvent(string eventName, IDictionary<string, string> attributes = null, long customerValueIncrease = 0)
		{
			// customerValueIncrease is ignored in this stub, whereas Localytics adds it to the
			// customer's lifetime value along with the event.
			taggedEvents.Add(new KeyValuePair<string, IDictionary<string, string>>(eventName, attributes));
		}

		public void SetProfileAttribute(string attribute, XFLLProfileScope scope, string value)
		{
			profileAttributes[(scope, attribute)] = value;
		}

		public void IncrementProfileAttribute(long value, string attribute, XFLLProfileScope scope)
		{
			profileAttributes[(scope, attribute)] = (profileAttributes.TryGetValue((scope, attribute), out var current) && current is long count ? count : 0) + value;
		}
	}
}
