namespace TotalPlatformCommon.Shared.Models.Styles
{
    /// <summary>
    /// A view style with the font of its text.
    /// </summary>
    public class LabelControlStyle : ViewControlStyle
    {
        public LabelControlStyle()
        {
        }

        public LabelControlStyle(FontDescriptor font)
        {
            Font = font;
        }

        public FontDescriptor Font { get; set; }
    }
}
