// Stand-in for Glide 4's Bumptech.Glide.Request.IRequestListener: told of each load's outcome first; true
// means it has dealt with the result and the target is left alone.
using Android.Runtime;
using Bumptech.Glide.Load;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Request.Target;

namespace Bumptech.Glide.Request
{
	public partial interface IRequestListener : IJavaObject
	{
		bool OnLoadFailed(GlideException p0, Java.Lang.Object p1, ITarget p2, bool p3);

		bool OnResourceReady(Java.Lang.Object p0, Java.Lang.Object p1, ITarget p2, DataSource p3, bool p4);
	}
}
