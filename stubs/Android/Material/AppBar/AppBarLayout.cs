// Stand-in for Google.Android.Material.AppBar.AppBarLayout (Xamarin.Google.Android.Material): a vertical
// LinearLayout whose children carry scroll flags; it keeps whether it is expanded.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.AppBar
{
	public partial class AppBarLayout : LinearLayout
	{
		public AppBarLayout(Context context) : base(context)
		{
			Orientation = Orientation.Vertical;
		}

		public AppBarLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Orientation = Orientation.Vertical;
		}

		protected AppBarLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public bool Expanded { get; private set; } = true;

		public void SetExpanded(bool expanded) => SetExpanded(expanded, true);

		/// <summary>
		/// This only records the flag and ignores animate; Material's AppBarLayout also moves the
		/// bar open or shut, animated when asked.
		/// </summary>
		public void SetExpanded(bool expanded, bool animate) => Expanded = expanded;

		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

		public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
		{
			base.AddView(child, index, @params as LayoutParams ?? new LayoutParams(@params));
		}

		public new partial class LayoutParams : LinearLayout.LayoutParams
		{
			public const int ScrollFlagNoScroll = 0;
			public const int ScrollFlagScroll = 1;
			public const int ScrollFlagExitUntilCollapsed = 2;
			public const int ScrollFlagEnterAlways = 4;
			public const int ScrollFlagEnterAlwaysCollapsed = 8;
			public const int ScrollFlagSnap = 16;
			public const int ScrollFlagSnapMargins = 32;

			public LayoutParams(int width, int height) : base(width, height)
			{
			}

			public LayoutParams(ViewGroup.LayoutParams source) : base(source)
			{
				if (source is LayoutParams other)
					ScrollFlags = other.ScrollFlags;
			}

			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
			{
				var flags = attrs.GetAttributeValue("http://schemas.android.com/apk/res-auto", "layout_scrollFlags");
				if (flags == null)
					return;
				foreach (var flag in flags.Split('|'))
				{
					switch (flag.Trim())
					{
						case "scroll":
							ScrollFlags |= ScrollFlagScroll;
							break;
						case "exitUntilCollapsed":
							ScrollFlags |= ScrollFlagExitUntilCollapsed;
							break;
						case "enterAlways":
							ScrollFlags |= ScrollFlagEnterAlways;
							break;
						case "enterAlwaysCollapsed":
							ScrollFlags |= ScrollFlagEnterAlwaysCollapsed;
							break;
						case "snap":
							ScrollFlags |= ScrollFlagSnap;
							break;
						case "snapMargins":
							ScrollFlags |= ScrollFlagSnapMargins;
							break;
					}
				}
			}

			public int ScrollFlags { get; set; }
		}
	}
}
