// Stand-in for Android.Content.ContextWrapper: a Context that can hand its work to a base context.
using System;
using Android.Runtime;

namespace Android.Content
{
	public partial class ContextWrapper : Context
	{
		public ContextWrapper(Context @base)
		{
			BaseContext = @base;
		}

		protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		protected ContextWrapper()
		{
		}

		public virtual Context BaseContext { get; private set; }

		protected virtual void AttachBaseContext(Context @base)
		{
			BaseContext = @base;
		}
	}
}
