/*
 * Returns the installed package's version name followed by its version code in parentheses.
 */
using Android.App;
using Android.Content.PM;

namespace NorviVio.Helpers
{
	public class BuildVersionNumberHelper
	{
		public static string GetVersionNumber()
		{
			PackageInfo pInfo = Application.Context.PackageManager.GetPackageInfo(Application.Context.PackageName, 0);
			return string.Format("{0} ({1})", pInfo.VersionName, pInfo.VersionCode);
		}
	}
}
