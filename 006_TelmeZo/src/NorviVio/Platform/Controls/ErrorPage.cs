using Android.Content;
using Android.Views;
using Android.Widget;
using TelmeZo.Extensions;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// Page shown over a screen whose content failed to load; it has an id so it can be pinned to
    /// its parent's edges.
    /// </summary>
    public class ErrorPage : LinearLayout
    {
        public string OrgScreen { get; }
        public string ErrorReport { get; }
        public string ProductNumber { get; }

        public ErrorPage(Context context, string orgScreen, string errorReport, string productNumber)
            : base(context)
        {
            OrgScreen = orgScreen;
            ErrorReport = errorReport;
            ProductNumber = productNumber;
            Id = GenerateViewId();
            Orientation = Orientation.Vertical;

            var message = new TextView(context) { Text = StringExtensions.Translate("Sorry, something went wrong") };
            AddView(message);
        }
    }
}
