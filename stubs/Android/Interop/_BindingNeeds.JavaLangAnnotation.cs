// Stand-in for Mono.Android's java.lang.annotation.Annotation, which binding interfaces of annotations extend.
using Android.Runtime;

namespace Java.Lang.Annotation
{
	public partial interface IAnnotation : IJavaObject
	{
	}
}
