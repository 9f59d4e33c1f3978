// Stand-in for AndroidX.Core.Widget.TextViewCompat (Xamarin.AndroidX.Core): keeps a TextView's
// auto-size configuration.
using System;
using System.Runtime.CompilerServices;
using Android.Widget;

namespace AndroidX.Core.Widget
{
	public sealed partial class TextViewCompat : Java.Lang.Object
	{
		public const int AutoSizeTextTypeNone = 0;
		public const int AutoSizeTextTypeUniform = 1;

		sealed class AutoSize
		{
			public int Type;
			public int Min;
			public int Max;
			public int Step;
			public int Unit;
		}

		static readonly ConditionalWeakTable<TextView, AutoSize> autoSizes = new ConditionalWeakTable<TextView, AutoSize>();

		public static void SetAutoSizeTextTypeUniformWithConfiguration(TextView textView, int autoSizeMinTextSize, int autoSizeMaxTextSize, int autoSizeStepGranularity, int unit)
		{
			if (autoSizeMinTextSize <= 0 || autoSizeMaxTextSize <= autoSizeMinTextSize || autoSizeStepGranularity <= 0)
				throw new ArgumentException("Invalid auto-size configuration");
			// Only the configuration is stored, keyed weakly by the view. The text size never
			// changes here, unlike the library, which resizes the text to fit.
			autoSizes.AddOrUpdate(textView, new AutoSize { Type = AutoSizeTextTypeUniform, Min = autoSizeMinTextSize, Max = autoSizeMaxTextSize, Step = autoSizeStepGranularity, Unit = unit });
		}

		public static int GetAutoSizeTextType(TextView textView) => autoSizes.TryGetValue(textView, out var a) ? a.Type : AutoSizeTextTypeNone;
	}
}
