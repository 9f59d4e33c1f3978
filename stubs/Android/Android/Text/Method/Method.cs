// Stand-in for Android.Text.Method: the movement methods a TextView can be given (kept, not run).
using Android.Runtime;

namespace Android.Text.Method
{
	public partial interface IMovementMethod : IJavaObject
	{
	}

	public partial interface ITransformationMethod : IJavaObject
	{
	}

	public partial class LinkMovementMethod : Java.Lang.Object, IMovementMethod
	{
		static LinkMovementMethod instance;

		public static IMovementMethod Instance => instance ??= new LinkMovementMethod();
	}

	public partial class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod
	{
	}

	public partial class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
	{
		static PasswordTransformationMethod instance;

		public static PasswordTransformationMethod Instance => instance ??= new PasswordTransformationMethod();
	}
}
