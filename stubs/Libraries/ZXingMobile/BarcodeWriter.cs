// Stand-in for ZXing.Net.Mobile's ZXing.Mobile.BarcodeWriter and BitmapRenderer: the served ZXing.Net
// encodes the content and the matrix is drawn into an Android Bitmap, black on white.
using Android.Graphics;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing.Mobile
{
	public partial class BarcodeWriter : BarcodeWriter<Bitmap>
	{
		public BarcodeWriter()
		{
			Renderer = new BitmapRenderer();
		}
	}

	public partial class BitmapRenderer : IBarcodeRenderer<Bitmap>
	{
		public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content) => Render(matrix, format, content, null);

		public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
		{
			int width = matrix.Width;
			int height = matrix.Height;
			var pixels = new int[width * height];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
					pixels[y * width + x] = matrix[x, y] ? unchecked((int)0xFF000000) : unchecked((int)0xFFFFFFFF);
			var bitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
			bitmap.SetPixels(pixels, 0, width, 0, 0, width, height);
			return bitmap;
		}
	}
}
