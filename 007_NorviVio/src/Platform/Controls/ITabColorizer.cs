using Android.Graphics;
namespace NorviVio.Platform.Controls
{
	/**
* Allows the delegation of specific tab colorization features to other classes.
*/
	public interface ITabColorizer
	{
		/**
		 * Get the indicator color that corresponds to a tab. Return a constant from {@link Color}.
		 *
		 * @param position The tab offset from the left.
		 * @return A hexadecimal color value.
		 */
		int GetIndicatorColor(int position);

	}
}
