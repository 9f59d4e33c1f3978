using Android.Graphics;

namespace TotalPlatformCommon.Android.Providers
{
    /// <summary>
    /// The app's bundled bitmaps, scaled for the screen.
    /// </summary>
    public interface IAndroidImageProvider
    {
        /// <summary>
        /// False when there is no image of that name.
        /// </summary>
        bool TryGetImage(string imageFileName, out Bitmap image);

        Bitmap GetImage(string imageFileName);

        Bitmap GetHeaderSearchIcon();

        Bitmap GetHeaderBagIcon();
    }
}
