// Stand-in for Android.Views.ContextThemeWrapper: a ContextWrapper with a theme.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	public partial class ContextThemeWrapper : ContextWrapper
	{
		public ContextThemeWrapper()
		{
		}

		public ContextThemeWrapper(Context @base, int themeResId) : base(@base)
		{
			ThemeResId = themeResId;
		}

		protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public int ThemeResId { get; private set; }

		public Android.Content.Res.Configuration OverrideConfiguration { get; private set; }

		public virtual void ApplyOverrideConfiguration(Android.Content.Res.Configuration overrideConfiguration) => OverrideConfiguration = overrideConfiguration;

		public virtual void SetTheme(int resid)
		{
			// This only records the id; unlike Android, it applies no theme attributes.
			ThemeResId = resid;
		}
	}
}
