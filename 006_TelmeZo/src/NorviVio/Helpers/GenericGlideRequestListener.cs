/*
 * A Glide request listener that reports load outcomes through two callbacks.
 */
using Bumptech.Glide.Load;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;
using Java.Lang;

namespace NorviVio.Helpers
{
	public class GenericGlideRequestListener : Java.Lang.Object, IRequestListener
	{
		public System.Action SuccesAction;
		public System.Action FailedAction;
		private int RetryCount = 3;

		/// <summary>
		/// The first three failures run FailedAction, and any failure after that runs SuccesAction.
		/// Returning false lets Glide go on with its own handling of the target.
		/// </summary>
		public bool OnLoadFailed(GlideException p0, Object p1, ITarget p2, bool p3)
		{
			if (this.RetryCount > 0)
			{
				FailedAction?.Invoke();
				this.RetryCount--;
			}
			else
			{
				SuccesAction?.Invoke();
			}

			return false;
		}

		public bool OnResourceReady(Object p0, Object p1, ITarget p2, DataSource p3, bool p4)
		{
			SuccesAction?.Invoke();
			return false;
		}
	}
}
