// Stand-in for Android.Icu.Text.CaseMap, which the app imports statically.
namespace Android.Icu.Text
{
	public abstract partial class CaseMap : Java.Lang.Object
	{
	}
}
