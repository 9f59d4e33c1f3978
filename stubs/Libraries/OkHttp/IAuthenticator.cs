// Stand-in for the Square.OkHttp3 binding's IAuthenticator: the app only names the type (to keep the
// binding from being linked away), so it has no members here.
using Android.Runtime;

namespace Square.OkHttp3
{
	public partial interface IAuthenticator : IJavaObject
	{
	}
}
