// Stand-in for FFImageLoading.Work.TaskParameter: what to load and how (retries, fade, finish callback).
using System;

namespace FFImageLoading.Work
{
	public partial class TaskParameter
	{
		internal TaskParameter(string path)
		{
			Path = path;
		}

		public string Path { get; }

		public int RetryCount { get; private set; }

		public int RetryDelayInMs { get; private set; }

		public bool? FadeAnimationEnabled { get; private set; }

		public Action<IScheduledWork> OnFinish { get; private set; }

		public TaskParameter Retry(int retryCount = 0, int millisecondDelay = 0)
		{
			RetryCount = retryCount;
			RetryDelayInMs = millisecondDelay;
			return this;
		}

		/// <summary>
		/// Only enabled is kept in this stub; enabledOnCachedImages and duration are dropped,
		/// whereas FFImageLoading stores both.
		/// </summary>
		public TaskParameter FadeAnimation(bool enabled, bool? enabledOnCachedImages = null, int? duration = null)
		{
			FadeAnimationEnabled = enabled;
			return this;
		}

		public TaskParameter Finish(Action<IScheduledWork> action)
		{
			OnFinish = action;
			return this;
		}
	}
}
