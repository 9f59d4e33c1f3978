using Android.Graphics;
using System;
using System.IO;

using System.Reflection;
using TotalPlatformCommon.Android.Providers;

namespace NorvaVio.Android.Providers
{
	[Obsolete("Please use Resizetized images as detailed here: https://wiki.example/mobile-apps/Images")]
	public class AndroidImageProvider : AndroidImageProviderBase, IAndroidImageProvider
	{
		private readonly Assembly assembly;

		public AndroidImageProvider() : base()
		{
			assembly = GetType().Assembly;
		}

		/// <summary>
		/// Resources are looked up in this assembly under the NorvaVio.Android.Images namespace, so
		/// an image must be embedded there with its exact file name.
		/// </summary>
		public bool TryGetImage(string imageFileName, out Bitmap image)
		{
			return TryGetImageFromEmbeddedResource(assembly, $"{nameof(NorvaVio)}.{"Android"}.{"Images"}.{imageFileName}", out image);
		}

		public Bitmap GetImage(string imageFileName)
		{
			// Unlike TryGetImage, a missing resource throws, naming the requested file.
			if (!TryGetImage(imageFileName, out var image))
			{
				throw new FileNotFoundException($"{nameof(NorvaVio)} image could not be found.", imageFileName);
			}

			return image;
		}

		public Bitmap GetHeaderSearchIcon()
		{
			return GetImage("SearchIconWhite@3x.png");
		}

		public Bitmap GetHeaderBagIcon()
		{
			return GetImage("BagIconWhite@3x.png");
		}
	}
}
