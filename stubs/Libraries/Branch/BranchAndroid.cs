// Stand-in for BranchXamarinSDK.BranchAndroid: starts the offline Branch session. It completes, posted to the
// caller's thread as Branch does, with the link that started the activity as the universal object's
// canonical URL (an empty object when no link started it).
using System.Threading;
using Android.App;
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
			var buo = new BranchUniversalObject { canonicalUrl = (context as Activity)?.Intent?.DataString };
			var synchronizationContext = SynchronizationContext.Current;
			if (synchronizationContext != null)
				synchronizationContext.Post(_ => callback?.InitSessionComplete(buo, new BranchLinkProperties()), null);
			else
				callback?.InitSessionComplete(buo, new BranchLinkProperties());
		}
	}
}
