using System.Drawing;

namespace TelmeZo.Storefront
{
    /// <summary>
    /// Storefront listener interface.
    /// </summary>
    public interface IStorefrontListener {
        /// <summary>
        /// Storefront tapped on the iOS and VIew on Android.
        /// </summary>
        /// <returns>The tapped.</returns>
        /// <param name="point">Point.</param>
        /// <param name="rect">Rect.</param>
        void StorefrontTapped(Point point, Rectangle rect);
    }
}
