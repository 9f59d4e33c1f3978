// Stand-in for Android.Views.Accessibility, which the app imports: the accessibility event type.
namespace Android.Views.Accessibility
{
	public sealed partial class AccessibilityEvent : Java.Lang.Object
	{
	}
}
