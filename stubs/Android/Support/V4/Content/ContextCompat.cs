// Stand-in for the pre-AndroidX Android.Support.V4.Content.ContextCompat: the AndroidX one under its old
// name.
using System;

namespace Android.Support.V4.Content
{
	public partial class ContextCompat : AndroidX.Core.Content.ContextCompat
	{
		protected ContextCompat()
		{
		}
	}
}
