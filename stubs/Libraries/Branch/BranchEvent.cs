// Stand-in for BranchXamarinSDK.BranchEvent and BranchEventType: an event with its revenue, description
// and custom data, as it would be sent to Branch.
using System.Collections.Generic;

namespace BranchXamarinSDK
{
	public enum BranchEventType
	{
		PURCHASE,
		COMPLETE_REGISTRATION
	}

	public partial class BranchEvent
	{
		readonly Dictionary<string, string> customData = new Dictionary<string, string>();

		public BranchEvent(string customEventName)
		{
			EventName = customEventName;
		}

		public BranchEvent(BranchEventType branchEventType)
		{
			EventName = branchEventType.ToString();
		}

		public string EventName { get; }

		public float? Revenue { get; private set; }

		public string Description { get; private set; }

		public IReadOnlyDictionary<string, string> CustomData => customData;

		public void SetRevenue(float revenue) => Revenue = revenue;

		public void SetDescription(string description) => Description = description;

		public void AddCustomData(string key, string value) => customData[key] = value;
	}
}
