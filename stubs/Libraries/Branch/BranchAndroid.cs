// Stand-in for BranchXamarinSDK.BranchAndroid: starts the offline Branch session. With no link to open,
// the session completes with an empty universal object, posted to the caller's thread as Branch does.
using System.Threading;
using Android.Content;

namespace BranchXamarinSDK
{
	public static partial class BranchAndroid
	{
		public static Branch GetAutoInstance(Context context) => Branch.Instance;

		public static void Init(Context context, string branchKey, IBranchBUOSessionInterface callback)
		{
			var branch = Branch.Instance;
			branch.BranchKey = branchKey;
			var synchronizationContext = SynchronizationContext.Current;
			if (synchronizationContext != null)
				synchronizationContext.Post(_ => callback?.InitSessionComplete(new BranchUniversalObject(), new BranchLinkProperties()), null);
			else
				callback?.InitSessionComplete(new BranchUniversalObject(), new BranchLinkProperties());
		}
	}
}
