// Part of the ZXing.Mobile stand-in: the camera's picture. A PGM/PPM image (P2, P3, P5, P6) or an 8-bit
// non-interlaced PNG is read into a ZXing.Net luminance source; any other file's text is a typed code,
// shown to the camera as a Code 128 barcode.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using ZXing.Common;

namespace ZXing.Mobile
{
	static partial class CameraFrame
	{
		/// <summary>
		/// The library's scanner decodes frames from the device camera; here each frame is this
		/// file, chosen by its first bytes: a Netpbm P2, P3, P5 or P6 header, the PNG signature, or
		/// else its trimmed UTF-8 text drawn as a Code 128 barcode.
		/// </summary>
		public static LuminanceSource Read(string path)
		{
			byte[] data = File.ReadAllBytes(path);
			if (data.Length > 2 && data[0] == 'P' && "2356".IndexOf((char)data[1]) >= 0)
				return ReadNetpbm(data);
			if (data.Length > 8 && data[0] == 137 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
				return ReadPng(data);
			return ShowTypedCode(Encoding.UTF8.GetString(data).Trim());
		}

		static LuminanceSource ShowTypedCode(string code)
		{
			var writer = new BarcodeWriterPixelData
			{
				Format = BarcodeFormat.CODE_128,
				Options = new EncodingOptions { Width = 400, Height = 120, Margin = 10 }
			};
			var pixelData = writer.Write(code);
			return new RGBLuminanceSource(pixelData.Pixels, pixelData.Width, pixelData.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
		}

		static LuminanceSource ReadNetpbm(byte[] data)
		{
			char kind = (char)data[1];
			int pos = 2;
			int width = ReadNumber(data, ref pos);
			int height = ReadNumber(data, ref pos);
			int max = ReadNumber(data, ref pos);
			bool colour = kind == '3' || kind == '6';
			bool binary = kind == '5' || kind == '6';
			int wide = max > 255 ? 2 : 1;
			pos++;
			var luminances = new byte[width * height];
			for (int i = 0; i < luminances.Length; i++)
			{
				int r, g, b;
				if (binary)
				{
					r = Sample(data, ref pos, wide);
					g = colour ? Sample(data, ref pos, wide) : r;
					b = colour ? Sample(data, ref pos, wide) : r;
				}
				else
				{
					r = ReadNumber(data, ref pos);
					g = colour ? ReadNumber(data, ref pos) : r;
					b = colour ? ReadNumber(data, ref pos) : r;
				}
				luminances[i] = (byte)((r * 299 + g * 587 + b * 114) * 255 / (1000 * max));
			}
			return new RGBLuminanceSource(luminances, width, height, RGBLuminanceSource.BitmapFormat.Gray8);
		}

		static LuminanceSource ReadPng(byte[] data)
		{
			int width = 0, height = 0, colourType = 0;
			byte[] palette = null;
			var compressed = new MemoryStream();
			for (int pos = 8; pos + 8 <= data.Length;)
			{
				int length = (data[pos] << 24) | (data[pos + 1] << 16) | (data[pos + 2] << 8) | data[pos + 3];
				string type = Encoding.ASCII.GetString(data, pos + 4, 4);
				int start = pos + 8;
				if (type == "IHDR")
				{
					width = (data[start] << 24) | (data[start + 1] << 16) | (data[start + 2] << 8) | data[start + 3];
					height = (data[start + 4] << 24) | (data[start + 5] << 16) | (data[start + 6] << 8) | data[start + 7];
					// Unlike a camera, which frames any scene, this reader refuses a PNG of
					// another bit depth or an interlaced one with NotSupportedException.
					if (data[start + 8] != 8 || data[start + 12] != 0)
						throw new NotSupportedException("Only 8-bit, non-interlaced PNG images can be shown to the camera.");
					colourType = data[start + 9];
				}
				else if (type == "PLTE")
					palette = data.AsSpan(start, length).ToArray();
				else if (type == "IDAT")
					compressed.Write(data, start, length);
				pos = start + length + 4;
			}
			int channels = colourType switch { 0 => 1, 2 => 3, 3 => 1, 4 => 2, _ => 4 };
			int stride = width * channels;
			var raw = new MemoryStream();
			compressed.Position = 0;
			using (var inflater = new ZLibStream(compressed, CompressionMode.Decompress))
				inflater.CopyTo(raw);
			byte[] scanlines = raw.ToArray();
			var previous = new byte[stride];
			var line = new byte[stride];
			var luminances = new byte[width * height];
			for (int y = 0; y < height; y++)
			{
				int filter = scanlines[y * (stride + 1)];
				Array.Copy(scanlines, y * (stride + 1) + 1, line, 0, stride);
				for (int i = 0; i < stride; i++)
				{
					int left = i >= channels ? line[i - channels] : 0;
					int up = previous[i];
					int upLeft = i >= channels ? previous[i - channels] : 0;
					int predictor = filter switch
					{
						1 => left,
						2 => up,
						3 => (left + up) / 2,
						4 => Paeth(left, up, upLeft),
						_ => 0
					};
					line[i] = (byte)(line[i] + predictor);
				}
				for (int x = 0; x < width; x++)
				{
					int o = x * channels;
					int r, g, b;
					if (colourType == 3)
					{
						r = palette[line[o] * 3];
						g = palette[line[o] * 3 + 1];
						b = palette[line[o] * 3 + 2];
					}
					else if (channels <= 2)
						r = g = b = line[o];
					else
					{
						r = line[o];
						g = line[o + 1];
						b = line[o + 2];
					}
					luminances[y * width + x] = (byte)((r * 299 + g * 587 + b * 114) / 1000);
				}
				(previous, line) = (line, previous);
			}
			return new RGBLuminanceSource(luminances, width, height, RGBLuminanceSource.BitmapFormat.Gray8);
		}

		static int Paeth(int a, int b, int c)
		{
			int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
			return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
		}

		static int Sample(byte[] data, ref int pos, int wide)
		{
			int value = wide == 2 ? (data[pos] << 8) | data[pos + 1] : data[pos];
			pos += wide;
			return value;
		}

		static int ReadNumber(byte[] data, ref int pos)
		{
			while (pos < data.Length && (char.IsWhiteSpace((char)data[pos]) || data[pos] == '#'))
			{
				if (data[pos] == '#')
					while (pos < data.Length && data[pos] != '\n')
						pos++;
				else
					pos++;
			}
			int start = pos;
			while (pos < data.Length && char.IsDigit((char)data[pos]))
				pos++;
			return int.Parse(Encoding.ASCII.GetString(data, start, pos - start), CultureInfo.InvariantCulture);
		}
	}
}
