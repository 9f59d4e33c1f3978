// Stand-in for BranchXamarinSDK.BranchLinkProperties: the properties of the link that opened a session.
namespace BranchXamarinSDK
{
	public partial class BranchLinkProperties
	{
	}
}
