// Stand-in for Plugin.Permissions: the plugin's part in a permission request is to take the results the
// activity passes on; they are kept per permission.
using System.Collections.Generic;
using Android.Content.PM;

namespace Plugin.Permissions
{
	public partial class PermissionsImplementation
	{
		static readonly PermissionsImplementation current = new PermissionsImplementation();
		readonly Dictionary<string, Permission> results = new Dictionary<string, Permission>();

		public static PermissionsImplementation Current => current;

		public IReadOnlyDictionary<string, Permission> Results => results;

		public void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
		{
			for (int i = 0; i < permissions.Length && i < grantResults.Length; i++)
				results[permissions[i]] = grantResults[i];
		}
	}
}
