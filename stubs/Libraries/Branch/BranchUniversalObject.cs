// Stand-in for BranchXamarinSDK.BranchUniversalObject: the content a Branch link opened (its canonical URL).
namespace BranchXamarinSDK
{
	public partial class BranchUniversalObject
	{
		public string canonicalUrl;
		public BranchContentMetadata metadata = new BranchContentMetadata();
	}
}
