using TotalPlatformCommon.Shared.Enumerations;

namespace TotalPlatformCommon.Shared.Models.Styles
{
    /// <summary>
    /// A label style for buttons, with the case the text is shown in.
    /// </summary>
    public class ButtonControlStyle : LabelControlStyle
    {
        public TextCaseRequest TextCaseRequest { get; set; }
    }
}
