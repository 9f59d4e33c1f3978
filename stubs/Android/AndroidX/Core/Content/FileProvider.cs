// Stand-in for AndroidX.Core.Content.FileProvider (Xamarin.AndroidX.Core): a content URI for a file the
// app shares, content://AUTHORITY/PATH.
using System;
using Android.Content;

namespace AndroidX.Core.Content
{
	public partial class FileProvider : Java.Lang.Object
	{
		public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
		{
			var path = file.AbsolutePath.TrimStart('/');
			return Android.Net.Uri.Parse("content://" + authority + "/" + Uri.EscapeDataString(path).Replace("%2F", "/"));
		}
	}
}
