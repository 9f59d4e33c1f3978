// Stand-in for BranchXamarinSDK.BranchContentMetadata: the custom key/value pairs of a universal object.
using System.Collections.Generic;

namespace BranchXamarinSDK
{
	public partial class BranchContentMetadata
	{
		readonly Dictionary<string, string> customMetadata = new Dictionary<string, string>();

		public Dictionary<string, string> GetCustomMetadata() => customMetadata;
	}
}
