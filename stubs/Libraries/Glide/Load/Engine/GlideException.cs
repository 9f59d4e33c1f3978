// Stand-in for Glide 4's Bumptech.Glide.Load.Engine.GlideException: why a load failed.
namespace Bumptech.Glide.Load.Engine
{
	public partial class GlideException : Java.Lang.Exception
	{
		public GlideException(string message) : base(message)
		{
		}
	}
}
