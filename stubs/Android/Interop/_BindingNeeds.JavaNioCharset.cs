// Stand-in for Mono.Android's java.nio.charset.Charset, which the bindings pass.

namespace Java.Nio.Charset
{
	public abstract partial class Charset : Java.Lang.Object
	{
	}
}
