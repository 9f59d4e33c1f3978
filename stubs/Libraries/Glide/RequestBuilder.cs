// Stand-in for Glide 4's Bumptech.Glide.RequestBuilder: loads a URL into an ImageView. A memory-cache hit
// (or a null model, which fails) is delivered at once; otherwise the placeholder (none) is shown, the
// bytes come from the disk cache or over HTTP on a background thread, are decoded into a Bitmap and handed
// to the view on the UI thread. The request listener is told first and may take the result itself (true).
// A newer request into the same view cancels the older one.
using System;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Bumptech.Glide.Load;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Load.Resource.Bitmap;
using Bumptech.Glide.Load.Resource.Drawable;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;

namespace Bumptech.Glide
{
	public partial class RequestBuilder : Java.Lang.Object
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromMilliseconds(2500) };
		static readonly ConditionalWeakTable<ImageView, CancellationTokenSource> requestsByView = new ConditionalWeakTable<ImageView, CancellationTokenSource>();

		readonly Glide glide;
		readonly Context context;
		readonly string model;
		bool skipMemoryCache;
		IRequestListener requestListener;

		internal RequestBuilder(Glide glide, Context context, string model)
		{
			this.glide = glide;
			this.context = context;
			this.model = model;
		}

		public RequestBuilder SkipMemoryCache(bool skip)
		{
			skipMemoryCache = skip;
			return this;
		}

		public RequestBuilder Listener(IRequestListener listener)
		{
			requestListener = listener;
			return this;
		}

		public ViewTarget Into(ImageView view)
		{
			var target = new ViewTarget(view);
			var request = new CancellationTokenSource();
			lock (requestsByView)
			{
				if (requestsByView.TryGetValue(view, out var previous))
					previous.Cancel();
				requestsByView.AddOrUpdate(view, request);
			}
			if (string.IsNullOrEmpty(model))
			{
				Fail(target, new GlideException("Received null model"));
				return target;
			}
			if (!skipMemoryCache && glide.TryGetFromMemory(model, out var cached))
			{
				Deliver(target, cached, DataSource.MemoryCache);
				return target;
			}
			view.SetImageDrawable(null);
			var uiThread = SynchronizationContext.Current;
			Task.Run(async () =>
			{
				DataSource dataSource;
				Android.Graphics.Bitmap bitmap = null;
				Exception error = null;
				try
				{
					byte[] data;
					string cacheFile = glide.DiskCacheFile(model);
					if (File.Exists(cacheFile))
					{
						data = File.ReadAllBytes(cacheFile);
						dataSource = DataSource.DataDiskCache;
					}
					else
					{
						data = await http.GetByteArrayAsync(model, request.Token);
						Directory.CreateDirectory(glide.DiskCacheDirectory);
						File.WriteAllBytes(cacheFile, data);
						dataSource = DataSource.Remote;
					}
					bitmap = Downsampler.Decode(data);
				}
				catch (Exception e)
				{
					dataSource = DataSource.Remote;
					error = e;
				}
				if (request.IsCancellationRequested)
					return;
				void Complete()
				{
					if (request.IsCancellationRequested)
						return;
					if (bitmap == null)
					{
						Fail(target, new GlideException("Failed to load resource: " + (error?.Message ?? "the data is not an image")));
						return;
					}
					if (!skipMemoryCache)
						glide.PutInMemory(model, bitmap);
					Deliver(target, bitmap, dataSource);
				}
				if (uiThread != null)
					uiThread.Post(_ => Complete(), null);
				else
					Complete();
			});
			return target;
		}

		void Deliver(ViewTarget target, Android.Graphics.Bitmap bitmap, DataSource dataSource)
		{
			var resource = new DrawableResource(context, bitmap);
			if (requestListener?.OnResourceReady(resource.Get(), model, target, dataSource, true) != true)
				target.OnResourceReady(resource.Get());
		}

		void Fail(ViewTarget target, GlideException exception)
		{
			if (requestListener?.OnLoadFailed(exception, model, target, true) != true)
				target.OnLoadFailed(null);
		}
	}
}
