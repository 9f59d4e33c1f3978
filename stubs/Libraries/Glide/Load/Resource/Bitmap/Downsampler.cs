// Stand-in for Glide 4's Bumptech.Glide.Load.Resource.Bitmap.Downsampler: decodes fetched image bytes into
// an Android Bitmap (through the Android stand-in's BitmapFactory).
using Android.Graphics;

namespace Bumptech.Glide.Load.Resource.Bitmap
{
	public static partial class Downsampler
	{
		internal static Android.Graphics.Bitmap Decode(byte[] data) => BitmapFactory.DecodeByteArray(data, 0, data.Length);
	}
}
