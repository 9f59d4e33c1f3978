// Stand-in for the Branch Android binding's IO.Branch.Referral.Util.LinkProperties: the analytics and
// control parameters of a link.
using System.Collections.Generic;

namespace IO.Branch.Referral.Util
{
	public partial class LinkProperties : Java.Lang.Object
	{
		readonly List<KeyValuePair<string, string>> controlParameters = new List<KeyValuePair<string, string>>();

		public string Channel { get; private set; }

		public string Campaign { get; private set; }

		public string Feature { get; private set; }

		public IReadOnlyList<KeyValuePair<string, string>> ControlParameters => controlParameters;

		public LinkProperties SetChannel(string channel)
		{
			Channel = channel;
			return this;
		}

		public LinkProperties SetCampaign(string campaign)
		{
			Campaign = campaign;
			return this;
		}

		public LinkProperties SetFeature(string feature)
		{
			Feature = feature;
			return this;
		}

		public LinkProperties AddControlParameter(string key, string value)
		{
			// A repeated key appears twice here; Branch uses a map, where the last value wins.
			controlParameters.Add(new KeyValuePair<string, string>(key, value));
			return this;
		}
	}
}
