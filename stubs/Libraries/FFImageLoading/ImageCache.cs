// Stand-in for FFImageLoading.Cache.ImageCache: the memory cache of decoded images, by URL.
using System;
using System.Collections.Generic;
using FFImageLoading.Drawables;
using FFImageLoading.Work;

namespace FFImageLoading.Cache
{
	public partial class ImageCache
	{
		static readonly ImageCache instance = new ImageCache();
		readonly Dictionary<string, Tuple<ISelfDisposingBitmapDrawable, ImageInformation>> entries = new Dictionary<string, Tuple<ISelfDisposingBitmapDrawable, ImageInformation>>();

		ImageCache()
		{
		}

		public static ImageCache Instance => instance;

		/// <summary>The cached image and its information, or null when the key is not cached.</summary>
		public Tuple<ISelfDisposingBitmapDrawable, ImageInformation> Get(string key)
		{
			lock (entries)
				return entries.TryGetValue(key, out var entry) ? entry : null;
		}

		internal void Add(string key, ImageInformation imageInformation, ISelfDisposingBitmapDrawable bitmap)
		{
			lock (entries)
				entries[key] = Tuple.Create(bitmap, imageInformation);
		}
	}
}
