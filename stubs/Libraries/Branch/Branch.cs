// Stand-in for BranchXamarinSDK.Branch: the Branch session as an offline service. It keeps the key, the
// identity, the request metadata and the events it is given; the link that started the app opens the session.
using System.Collections.Generic;

namespace BranchXamarinSDK
{
	public partial class Branch
	{
		static Branch instance;
		readonly List<BranchEvent> sentEvents = new List<BranchEvent>();
		readonly Dictionary<string, string> requestMetadata = new Dictionary<string, string>();

		internal Branch()
		{
		}

		internal static Branch Instance => instance ??= new Branch();

		public string BranchKey { get; internal set; }

		public string Identity { get; private set; }

		public IReadOnlyDictionary<string, string> RequestMetadata => requestMetadata;

		public IReadOnlyList<BranchEvent> SentEvents => sentEvents;

		public static Branch GetInstance()
		{
			if (instance == null)
				throw new BranchException("You must initialize Branch before you can use the Branch object!");
			return instance;
		}

		public void SendEvent(BranchEvent branchEvent) => sentEvents.Add(branchEvent);

		public void SetIdentity(string userId) => Identity = userId;

		public void SetRequestMetadata(string key, string value) => requestMetadata[key] = value;
	}
}
