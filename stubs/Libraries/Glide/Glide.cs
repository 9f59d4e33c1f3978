// Stand-in for Glide 4's Bumptech.Glide.Glide (Xamarin.Android.Glide): the image loader of a context, with
// its memory cache (decoded images by URL) and disk cache (fetched bytes in the app's cache folder,
// image_manager_disk_cache, as Glide keeps them).
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Android.Content;
using Android.Graphics;

namespace Bumptech.Glide
{
	public partial class Glide : Java.Lang.Object
	{
		static Glide glide;
		readonly Dictionary<string, Bitmap> memoryCache = new Dictionary<string, Bitmap>();

		Glide(Context context)
		{
			DiskCacheDirectory = Path.Combine(context.CacheDir.AbsolutePath, "image_manager_disk_cache");
		}

		internal string DiskCacheDirectory { get; }

		public static Glide Get(Context context) => glide ??= new Glide(context.ApplicationContext ?? context);

		public static RequestManager With(Context context) => new RequestManager(Get(context), context);

		/// <summary>Deletes the fetched images kept on disk (Glide asks for a background thread).</summary>
		public void ClearDiskCache()
		{
			if (Directory.Exists(DiskCacheDirectory))
				Directory.Delete(DiskCacheDirectory, true);
		}

		internal bool TryGetFromMemory(string url, out Bitmap bitmap)
		{
			lock (memoryCache)
				return memoryCache.TryGetValue(url, out bitmap);
		}

		internal void PutInMemory(string url, Bitmap bitmap)
		{
			lock (memoryCache)
				memoryCache[url] = bitmap;
		}

		internal string DiskCacheFile(string url)
		{
			byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(url));
			return Path.Combine(DiskCacheDirectory, System.Convert.ToHexString(hash).ToLowerInvariant() + ".0");
		}
	}
}
