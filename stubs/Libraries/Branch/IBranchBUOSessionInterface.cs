// Stand-in for BranchXamarinSDK.IBranchBUOSessionInterface: the app's session callbacks.
namespace BranchXamarinSDK
{
	public partial interface IBranchBUOSessionInterface
	{
		void InitSessionComplete(BranchUniversalObject buo, BranchLinkProperties blp);

		void SessionRequestError(BranchError error);
	}
}
