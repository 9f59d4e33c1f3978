// Stand-in for Mono.Android's java.util.regex.Pattern, which a binding returns in a list.

namespace Java.Util.Regex
{
	public sealed partial class Pattern : Java.Lang.Object
	{
	}
}
