// Stand-in for HockeySDK.Xamarin's HockeyApp namespace: the app imports it but uses nothing from it, so
// this empty type only gives the namespace a home.
namespace HockeyApp
{
	public static partial class HockeyLog
	{
	}
}
