// Stand-in for Glide 3's Com.Bumptech.Glide.Request.IRequestListener (the legacy binding): told of a
// load's outcome. The app only implements it; no Glide 3 load is made.
using Android.Runtime;
using Com.Bumptech.Glide.Request.Target;

namespace Com.Bumptech.Glide.Request
{
	public partial interface IRequestListener : IJavaObject
	{
		bool OnException(Java.Lang.Exception exception, Java.Lang.Object model, ITarget target, bool isFirstResource);

		bool OnResourceReady(Java.Lang.Object resource, Java.Lang.Object model, ITarget target, bool isFromMemoryCache, bool isFirstResource);
	}
}
