/*
 * Two const strings giving a parent label and an action label for a size guide call-to-action
 * click.
 */
namespace NorviVio.Constants
{
	public class GoogleAnalytics
	{
		public const string SizingGuideParent = "CTA clicked";
		public const string SizingGuideAction = "Size Guide";
	}
}
