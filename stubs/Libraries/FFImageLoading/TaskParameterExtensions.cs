// Stand-in for FFImageLoading's TaskParameterExtensions.Into: runs a load for an ImageViewAsync. A memory
// cache hit is shown at once; otherwise the bytes come from the disk cache (FFSimpleDiskCache in the app's
// cache folder) or over HTTP with the retries asked for, on a background thread, and the decoded bitmap is
// cached and set on the view on the UI thread. A newer load into the same view cancels the older one.
// Finish runs once the load has ended, whatever the outcome.
using System;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Graphics;
using FFImageLoading.Cache;
using FFImageLoading.Drawables;
using FFImageLoading.Views;
using FFImageLoading.Work;

namespace FFImageLoading
{
	public static partial class TaskParameterExtensions
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		static readonly ConditionalWeakTable<ImageViewAsync, ImageLoaderTask> tasksByView = new ConditionalWeakTable<ImageViewAsync, ImageLoaderTask>();

		public static IScheduledWork Into(this TaskParameter parameters, ImageViewAsync imageView)
		{
			var task = new ImageLoaderTask();
			lock (tasksByView)
			{
				if (tasksByView.TryGetValue(imageView, out var previous))
					previous.Cancel();
				tasksByView.AddOrUpdate(imageView, task);
			}
			string key = parameters.Path;
			var cached = key == null ? null : ImageCache.Instance.Get(key);
			if (cached?.Item1?.HasValidBitmap == true)
			{
				imageView.SetImageDrawable((SelfDisposingBitmapDrawable)cached.Item1);
				task.Completed = true;
				parameters.OnFinish?.Invoke(task);
				return task;
			}
			var uiThread = SynchronizationContext.Current;
			var resources = imageView.Resources;
			Task.Run(async () =>
			{
				SelfDisposingBitmapDrawable drawable = null;
				try
				{
					byte[] data = await Fetch(key, parameters, task.Token);
					Bitmap bitmap = data == null ? null : BitmapFactory.DecodeByteArray(data, 0, data.Length);
					if (bitmap != null)
					{
						drawable = new SelfDisposingBitmapDrawable(resources, bitmap);
						ImageCache.Instance.Add(key, new ImageInformation { Path = key, OriginalWidth = bitmap.Width, OriginalHeight = bitmap.Height }, drawable);
					}
				}
				catch (Exception)
				{
				}
				void Complete()
				{
					if (drawable != null && !task.IsCancelled)
						imageView.SetImageDrawable(drawable);
					task.Completed = true;
					parameters.OnFinish?.Invoke(task);
				}
				if (uiThread != null)
					uiThread.Post(_ => Complete(), null);
				else
					Complete();
			});
			return task;
		}

		static async Task<byte[]> Fetch(string url, TaskParameter parameters, CancellationToken token)
		{
			if (string.IsNullOrEmpty(url))
				return null;
			string cacheDirectory = System.IO.Path.Combine(Android.App.Application.Context.CacheDir.AbsolutePath, "FFSimpleDiskCache");
			string cacheFile = System.IO.Path.Combine(cacheDirectory, Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(url))));
			if (File.Exists(cacheFile))
				return File.ReadAllBytes(cacheFile);
			for (int attempt = 0; ; attempt++)
			{
				try
				{
					byte[] data = await http.GetByteArrayAsync(url, token);
					Directory.CreateDirectory(cacheDirectory);
					File.WriteAllBytes(cacheFile, data);
					return data;
				}
				catch (Exception) when (attempt < parameters.RetryCount && !token.IsCancellationRequested)
				{
					await Task.Delay(parameters.RetryDelayInMs, token);
				}
			}
		}

		sealed partial class ImageLoaderTask : IScheduledWork
		{
			readonly CancellationTokenSource cancellation = new CancellationTokenSource();

			public CancellationToken Token => cancellation.Token;

			public bool Completed { get; set; }

			public bool IsCancelled => cancellation.IsCancellationRequested;

			public void Cancel()
			{
				if (!Completed)
					cancellation.Cancel();
			}
		}
	}
}
