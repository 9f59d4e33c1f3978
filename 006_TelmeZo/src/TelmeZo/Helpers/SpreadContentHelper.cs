/*
 * Queues preload jobs that pair an image URL with a content URL. Each job's content URL is handed
 * to a background worker that fetches a department landing page or a spread page from the
 * catalogue service, and its image URL goes to the image service's preload call. A recursive async
 * method drains jobs one at a time and fires each job's completion callback right after issuing
 * its requests, without waiting for them to finish. ClearPendingJobs empties both queues and asks
 * the image service to cancel pending tasks.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using TelmeZo.Infrastructure;
using TelmeZo.Services;
using TelmeZo.Services.Interfaces;
using TinyIoC;

namespace TelmeZo.Helpers
{
	public class SpreadContentHelper
	{
		public class PreloadJob
		{
			public string ImageUrl;
			public string ContentUrl;
			public Action<string> OnComplete;
			public bool IsCancellable;
			public int TaskID;

			public void CreateImageLoad()
			{
				TinyIoCContainer.Current.Resolve<WelvalinImageService>()
					.ExecutePreloadImage(ImageUrl);
			}
		}

		public class PreloadJobQueue
		{
			readonly BackgroundWorker bw = new BackgroundWorker();
			readonly ConcurrentQueue<PreloadJob> _jobQueue = new ConcurrentQueue<PreloadJob>();
			readonly ConcurrentBag<int> _imageLoadTaskBag = new ConcurrentBag<int>();
			readonly ConcurrentQueue<String> _contentUrls = new ConcurrentQueue<String>();
			ICatalogueService _catService;
			PreloadJob _currentJob = null;

			public PreloadJobQueue()
			{
				_catService = TinyIoCContainer.Current.Resolve<ICatalogueService>();
				bw.DoWork += bw_doWork;
			}

			void bw_doWork(object sender, DoWorkEventArgs args)
			{
				while (_contentUrls.TryDequeue(out var url))
				{
					if (!string.IsNullOrEmpty(url))
					{
						// Zero or one slash, e.g. "women" or "/women", makes both indexes equal
						// and is fetched as a department. "/women/dresses" has two slashes and is
						// fetched as a spread page.
						if (url.IndexOf('/') == url.LastIndexOf('/'))
						{
							TaskRunner.RunSafe(_catService.GetDepartmentLandingPageForDepartmentAsync(url)).Wait();
						}
						else
						{
							TaskRunner.RunSafe(_catService.GetSpreadPageAsync(url)).Wait();
						}
					}
				}
			}


			public void ClearPendingJobs()
			{
				WelvalinImageService welvalinImageService = TinyIoCContainer.Current.Resolve<WelvalinImageService>();
				welvalinImageService.ExecuteCancelPendingTasks();

				while (_contentUrls.TryDequeue(out _)) {}

				while (_jobQueue.TryDequeue(out _)) {}

				_currentJob = null;
			}

			public async Task AddJobs(List<PreloadJob> preloadJobs)
			{
				foreach (var x in preloadJobs)
				{
					_jobQueue.Enqueue(x);
				}

				if (_currentJob == null)
				{
					await StartWelvalinJob();
				}
			}

			async Task StartWelvalinJob()
			{
				_jobQueue.TryDequeue(out _currentJob);
				if (_currentJob != null)
				{
					_contentUrls.Enqueue(_currentJob?.ContentUrl);
					if (!bw.IsBusy)
					{
						bw.RunWorkerAsync();
					}

					_currentJob.CreateImageLoad();
					_imageLoadTaskBag.Add(_currentJob.TaskID);

					Action<string> complete = _currentJob?.OnComplete;
					complete?.Invoke(_currentJob.ContentUrl);
					_currentJob = null;
					await StartWelvalinJob();
				}
            }

		}
	}
}
