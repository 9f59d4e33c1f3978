// Stand-in for Android.Graphics.Bitmap and BitmapFactory: a width x height array of ARGB pixels.
// Decoding reads the size of PNG/JPEG/GIF streams (pixels start blank); compressing writes a valid PNG.
using System;
using System.IO;
using System.IO.Compression;
using Android.Runtime;

namespace Android.Graphics
{
	public sealed partial class Bitmap : Java.Lang.Object
	{
		int[] pixels;

		Bitmap(int width, int height, Config config, bool mutable)
		{
			if (width <= 0 || height <= 0)
				throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
			Width = width;
			Height = height;
			GetConfig = config;
			IsMutable = mutable;
			pixels = new int[width * height];
		}

		public int Width { get; }

		public int Height { get; }

		public Config GetConfig { get; }

		public bool IsMutable { get; }

		public bool IsRecycled { get; private set; }

		public int ByteCount => Width * Height * 4;

		public int RowBytes => Width * 4;

		public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height, config, true);

		public static Bitmap CreateBitmap(Bitmap src) => src.Copy(src.GetConfig, false);

		public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height)
		{
			var b = new Bitmap(width, height, source.GetConfig, false);
			for (int row = 0; row < height; row++)
				Array.Copy(source.pixels, (y + row) * source.Width + x, b.pixels, row * width, width);
			return b;
		}

		/// <summary>
		/// The filter flag is ignored: each target pixel copies the source pixel at the
		/// proportional position, rounded down (4 wide to 2 wide maps x=1 to source x=2), where
		/// Android filters bilinearly when the flag is true.
		/// </summary>
		public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
		{
			var b = new Bitmap(dstWidth, dstHeight, src.GetConfig, true);
			for (int y = 0; y < dstHeight; y++)
				for (int x = 0; x < dstWidth; x++)
					b.pixels[y * dstWidth + x] = src.pixels[(y * src.Height / dstHeight) * src.Width + x * src.Width / dstWidth];
			return b;
		}

		public Bitmap Copy(Config config, bool isMutable)
		{
			var b = new Bitmap(Width, Height, config, isMutable);
			Array.Copy(pixels, b.pixels, pixels.Length);
			return b;
		}

		public int GetPixel(int x, int y) => pixels[y * Width + x];

		/// <summary>
		/// Neither pixel accessor checks coordinates or mutability: an x past the width reads or
		/// writes the next row, and immutable bitmaps can be changed, where Android throws.
		/// </summary>
		public void SetPixel(int x, int y, Color color) => pixels[y * Width + x] = color.ToArgb();

		public void GetPixels(int[] pixels, int offset, int stride, int x, int y, int width, int height)
		{
			for (int row = 0; row < height; row++)
				Array.Copy(this.pixels, (y + row) * Width + x, pixels, offset + row * stride, width);
		}

		public void SetPixels(int[] pixels, int offset, int stride, int x, int y, int width, int height)
		{
			for (int row = 0; row < height; row++)
				Array.Copy(pixels, offset + row * stride, this.pixels, (y + row) * Width + x, width);
		}

		public void EraseColor(Color c) => Array.Fill(pixels, c.ToArgb());

		internal void Fill(int left, int top, int right, int bottom, int argb)
		{
			left = Math.Max(0, left);
			top = Math.Max(0, top);
			right = Math.Min(Width, right);
			bottom = Math.Min(Height, bottom);
			for (int y = top; y < bottom; y++)
				for (int x = left; x < right; x++)
					pixels[y * Width + x] = argb;
		}

		public void Recycle()
		{
			// Recycling only sets the flag, so pixels stay readable and writable, while Android
			// throws IllegalStateException on pixel access to a recycled bitmap.
			IsRecycled = true;
		}

		/// <summary>Writes the pixels as an uncompressed-deflate PNG (whatever the format asked for).</summary>
		public bool Compress(CompressFormat format, int quality, Stream stream)
		{
			var raw = new MemoryStream();
			for (int y = 0; y < Height; y++)
			{
				raw.WriteByte(0);
				for (int x = 0; x < Width; x++)
				{
					int p = pixels[y * Width + x];
					raw.WriteByte((byte)(p >> 16));
					raw.WriteByte((byte)(p >> 8));
					raw.WriteByte((byte)p);
					raw.WriteByte((byte)(p >> 24));
				}
			}
			var z = new MemoryStream();
			using (var zl = new ZLibStream(z, CompressionLevel.Fastest, true))
				raw.WriteTo(zl);
			stream.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var ihdr = new byte[13];
			WriteInt(ihdr, 0, Width);
			WriteInt(ihdr, 4, Height);
			ihdr[8] = 8;
			ihdr[9] = 6;
			Chunk(stream, "IHDR", ihdr);
			Chunk(stream, "IDAT", z.ToArray());
			Chunk(stream, "IEND", new byte[0]);
			return true;
		}

		static void WriteInt(byte[] b, int o, int v)
		{
			b[o] = (byte)(v >> 24);
			b[o + 1] = (byte)(v >> 16);
			b[o + 2] = (byte)(v >> 8);
			b[o + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			WriteInt(head, 0, data.Length);
			for (int i = 0; i < 4; i++)
				head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xffffffff;
			foreach (byte b in new ArraySegment<byte>(head, 4, 4))
				crc = Crc(crc, b);
			foreach (byte b in data)
				crc = Crc(crc, b);
			var tail = new byte[4];
			WriteInt(tail, 0, (int)~crc);
			s.Write(tail, 0, 4);
		}

		static uint Crc(uint crc, byte b)
		{
			crc ^= b;
			for (int k = 0; k < 8; k++)
				crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
			return crc;
		}

		/// <summary>Reads the pixel size of a PNG, GIF or JPEG image; null if the data is none of them.</summary>
		internal static (int w, int h)? ReadSize(byte[] d)
		{
			// Only PNG, GIF and JPEG headers are recognised, so WebP, BMP and other data decode to
			// null here, although Android decodes them.
			if (d.Length > 24 && d[0] == 137 && d[1] == 80 && d[2] == 78 && d[3] == 71)
				return ((d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19], (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23]);
			if (d.Length > 10 && d[0] == 'G' && d[1] == 'I' && d[2] == 'F')
				return (d[6] | (d[7] << 8), d[8] | (d[9] << 8));
			if (d.Length > 4 && d[0] == 0xff && d[1] == 0xd8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xff)
						return null;
					byte marker = d[i + 1];
					int len = (d[i + 2] << 8) | d[i + 3];
					if (marker >= 0xc0 && marker <= 0xcf && marker != 0xc4 && marker != 0xc8 && marker != 0xcc)
						return ((d[i + 7] << 8) | d[i + 8], (d[i + 5] << 8) | d[i + 6]);
					i += 2 + len;
				}
			}
			return null;
		}

		internal static Bitmap FromEncoded(byte[] data)
		{
			var size = ReadSize(data);
			return size == null || size.Value.w <= 0 || size.Value.h <= 0 ? null : new Bitmap(size.Value.w, size.Value.h, Config.Argb8888, false);
		}

		public sealed partial class Config : Java.Lang.Object
		{
			Config(string name)
			{
				this.name = name;
			}

			readonly string name;

			public static Config Alpha8 { get; } = new Config("ALPHA_8");
			public static Config Rgb565 { get; } = new Config("RGB_565");
			public static Config Argb4444 { get; } = new Config("ARGB_4444");
			public static Config Argb8888 { get; } = new Config("ARGB_8888");

			public override string ToString() => name;
		}

		public sealed partial class CompressFormat : Java.Lang.Object
		{
			CompressFormat(string name)
			{
				this.name = name;
			}

			readonly string name;

			public static CompressFormat Jpeg { get; } = new CompressFormat("JPEG");
			public static CompressFormat Png { get; } = new CompressFormat("PNG");
			public static CompressFormat Webp { get; } = new CompressFormat("WEBP");

			public override string ToString() => name;
		}
	}

	public partial class BitmapFactory : Java.Lang.Object
	{
		public static Bitmap DecodeStream(Stream stream)
		{
			if (stream == null)
				return null;
			var ms = new MemoryStream();
			stream.CopyTo(ms);
			return Bitmap.FromEncoded(ms.ToArray());
		}

		public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
		{
			var slice = new byte[length];
			Array.Copy(data, offset, slice, 0, length);
			return Bitmap.FromEncoded(slice);
		}

		public static Bitmap DecodeFile(string pathName) => File.Exists(pathName) ? Bitmap.FromEncoded(File.ReadAllBytes(pathName)) : null;

		public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => (res.GetDrawable(id) as Drawables.BitmapDrawable)?.Bitmap;
	}
}
