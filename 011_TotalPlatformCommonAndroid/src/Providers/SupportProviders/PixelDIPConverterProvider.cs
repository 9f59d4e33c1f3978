using Android.Util;
using Plugin.CurrentActivity;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    /// <summary>
    /// Converts between physical pixels and density-independent units using the current activity's
    /// display density.
    /// </summary>
    public class PixelDIPConverterProvider : IPixelDIPConverterProvider
    {
        private DisplayMetrics GetDisplayMetrics()
        {
            // NOTE:  the following code gets all the metrics, even if the displayed layout covers system bars (status bar, Android navigation bar)
            var display = CrossCurrentActivity.Current.Activity?.WindowManager?.DefaultDisplay;
            // No current activity or window yields null, which makes the scale fall back to 1.0.
            if (display == null) return null;

            var metrics = new DisplayMetrics();
            display.GetRealMetrics(metrics);
            return metrics;
        }

        /// <summary>
        /// With a density of 2.75, 10 dips become 27.5 px plus 0.5, so 28 after the int cast. Each
        /// call reads the metrics again.
        /// </summary>
        private float GetScale() => GetDisplayMetrics()?.Density ?? 1.0f;

        /// <summary>
        /// The int cast truncates toward zero, so adding half first rounds to nearest, with .5
        /// going away from zero: 1.5 gives 2, -1.5 gives -2.
        /// </summary>
        public int GetDipsFromPixel(float pixels) => (int)AddHalfPoint(pixels / GetScale());

        public int GetPixelFromDips(float dips) => (int) AddHalfPoint(dips * GetScale());

        public float GetDipsFromPixelFloat(float pixels) => pixels / GetScale();

        public float GetPixelFromDipsFloat(float dips) => dips * GetScale();

        // Add or Subtract 1/2 depending on the sign of the number
        // This allows rounding later to exceed a value by 0.5 (effectively rounding to the nearest whole number where .5 will round up)
        // Otherwise 1.5 rounds to 1
        private float AddHalfPoint(float num) => num + (num >= 0 ? 0.5f : -0.5f);
    }
}
