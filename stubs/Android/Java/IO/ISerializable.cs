// Stand-in for Java.IO.ISerializable: the marker interface of serializable Java objects.
using Android.Runtime;

namespace Java.IO
{
	public partial interface ISerializable : IJavaObject
	{
	}
}
