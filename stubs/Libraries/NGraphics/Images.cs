// Stand-in for NGraphics' IImage and its Android BitmapImage: a rendered image held in an Android Bitmap,
// saved as PNG through it.
using System.IO;
using Android.Graphics;

namespace NGraphics
{
	public partial interface IImage
	{
		void SaveAsPng(Stream stream);
	}

	public partial class BitmapImage : IImage
	{
		public BitmapImage(Bitmap bitmap, double scale = 1.0)
		{
			Bitmap = bitmap;
			Scale = scale;
		}

		public Bitmap Bitmap { get; }

		public double Scale { get; }

		public void SaveAsPng(Stream stream) => Bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
	}
}
