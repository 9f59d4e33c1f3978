// Stand-in for BranchXamarinSDK.BranchUniversalObject: the content a Branch link opened (empty offline).
namespace BranchXamarinSDK
{
	public partial class BranchUniversalObject
	{
		public string canonicalUrl;
		public BranchContentMetadata metadata = new BranchContentMetadata();
	}
}
