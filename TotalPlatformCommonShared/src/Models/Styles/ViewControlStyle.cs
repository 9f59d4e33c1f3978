using Xamarin.Forms;

namespace TotalPlatformCommon.Shared.Models.Styles
{
    /// <summary>
    /// Padding, border and background of a view; unset values leave the view as it is.
    /// </summary>
    public class ViewControlStyle
    {
        public Color? BackgroundColour { get; set; }
        public Color? BorderColor { get; set; }
        public Thickness? BorderWidths { get; set; }
        public float? LeftPadding { get; set; }
        public float? TopPadding { get; set; }
        public float? RightPadding { get; set; }
        public float? BottomPadding { get; set; }
        public CornerRadius? CornerRadius { get; set; }
    }
}
