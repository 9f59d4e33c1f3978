// Stand-in for Google.Android.Material.TextField.TextInputLayout (Xamarin.Google.Android.Material): a
// vertical LinearLayout round an EditText, with a hint (android:hint) and an error text.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.TextField
{
	public partial class TextInputLayout : LinearLayout
	{
		public TextInputLayout(Context context) : base(context)
		{
			Orientation = Orientation.Vertical;
		}

		public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Orientation = Orientation.Vertical;
			var hint = attrs?.GetAttributeValue("http://schemas.android.com/apk/res/android", "hint");
			if (hint != null)
			{
				var id = attrs.GetAttributeResourceValue("http://schemas.android.com/apk/res/android", "hint", 0);
				Hint = id != 0 ? context.GetString(id) : hint;
			}
		}

		protected TextInputLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public string Hint { get; set; }

		/// <summary>
		/// The error is only stored; Material's TextInputLayout also shows the text below the
		/// field.
		/// </summary>
		public string Error { get; set; }
	}
}
