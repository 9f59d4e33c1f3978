/*
 * On any broadcast it receives, opens the PDF at the static StatementFilePath in a viewer activity
 * started from ParentActivity. Nothing happens while the path is null or empty.
 */
using Android.App;
using Android.Content;
using AndroidX.Core.Content;
using Java.IO;

namespace NorviVio.Platform.Infrastructure
{
    public class AppBroadcastReceiver : BroadcastReceiver
    {
        public static string StatementFilePath { get; set; }

        public Activity ParentActivity { get; set; }

        public override void OnReceive(Context context, Intent intent)
        {
            if (!string.IsNullOrEmpty(StatementFilePath))
            {
                File statementFile = new File(StatementFilePath);

                if (statementFile != null)
                {
                    Intent statementIntent = new Intent(Intent.ActionView);
                    statementIntent.SetFlags(ActivityFlags.NoHistory | ActivityFlags.GrantReadUriPermission);
                    // The file is shared as a content URI through a FileProvider whose authority
                    // is the package name plus ".fileprovider"; GrantReadUriPermission lets the
                    // viewer read it.
                    var URI = FileProvider.GetUriForFile(Application.Context, Application.Context.PackageName + ".fileprovider", statementFile);
                    statementIntent.SetDataAndType(URI, "application/pdf");

                    try
                    {
                        // ParentActivity must be set before a broadcast arrives. If no PDF viewer
                        // exists, ActivityNotFoundException is caught and ignored.
                        ParentActivity.StartActivity(statementIntent);
                    }
                    catch (ActivityNotFoundException)
                    {
                    }
                }
            }
        }
    }
}
