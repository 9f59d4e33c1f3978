// Stand-in for Glide 4's Bumptech.Glide.RequestManager: starts image requests for a context.
using Android.Content;

namespace Bumptech.Glide
{
	public partial class RequestManager : Java.Lang.Object
	{
		readonly Glide glide;
		readonly Context context;

		internal RequestManager(Glide glide, Context context)
		{
			this.glide = glide;
			this.context = context;
		}

		public RequestBuilder Load(string model) => new RequestBuilder(glide, context, model);
	}
}
