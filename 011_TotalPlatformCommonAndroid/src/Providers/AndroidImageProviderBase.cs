/*
 * Loads a bitmap from an embedded assembly resource and, when the resource name carries an "@Nx"
 * scale marker, resizes it from that source scale to the current display density. The density is
 * read from the current activity's default display.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Plugin.CurrentActivity;

namespace TotalPlatformCommon.Android.Providers
{
    /// <summary>
    /// Android Image provider base.
    /// </summary>
    [Obsolete("Please use Resizetized images as detailed here: https://docs.example/wiki/Images")]
    public abstract class AndroidImageProviderBase
    {
        private readonly Regex imageScalePattern = new Regex(".+@(\\d)x.*");

        float GetScale()
        {
            // Falls back to 1 when there is no current activity or display, so images are then
            // only divided by their marker scale.
            return GetDisplayMetrics()?.Density ?? 1;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Suppression", "S1066:Collapsible \"if\" statements should be merged", Justification = "<Pending>")]
        DisplayMetrics GetDisplayMetrics()
        {
            var display = CrossCurrentActivity.Current.Activity?.WindowManager?.DefaultDisplay;
            if (display == null)
                    return null;

            var metrics = new DisplayMetrics();
            display.GetRealMetrics(metrics);
            return metrics;
        }

		protected bool TryGetImageFromEmbeddedResource(Assembly assembly, string resourcePath, out Bitmap image)
		{
			try
			{
				using (var stream = assembly.GetManifestResourceStream(resourcePath))
				    image = BitmapFactory.DecodeStream(stream);

				if (image != null && imageScalePattern.IsMatch(resourcePath))
				{
					var scale = int.Parse(imageScalePattern.Match(resourcePath).Groups[1].Value);
					var screenScale = GetScale();

					// Width and height are divided as integers before the multiply, so the
					// remainder is dropped: a 301-pixel-wide "@2x" image on a density-3 screen
					// gives 150 * 3 = 450.
					var scaledWidth = (int)Math.Round((image.Width / scale) * screenScale);
					var scaledHeight = (int)Math.Round((image.Height / scale) * screenScale);

					image = Bitmap.CreateScaledBitmap(image, scaledWidth, scaledHeight, true);
				}
			}
			catch
			{
				// Any exception during loading or scaling leaves image null, so the method returns
				// false.
				image = null;
			}

		    return image != null;
		}
    }
}
