/*
 * Values for which corners of a shape get rounded. By order, TopLeft is 1, TopRight 2, BottomLeft
 * 4 and BottomRight 8, so a combined name equals their sum: TopLeft_BottomLeft is 5 and All is 15.
 */
namespace Chat.Enums
{
    public enum CornersToRound
    {
        None,
        TopLeft,
        TopRight,
        LopLeft,
        BottomLeft,
        TopLeft_BottomLeft,
        TopRight_BottomLeft,
        TopLeft_BottomLeft_TopRight,
        BottomRight,
        TopLeft_BottomRight,
        TopRight_BottomRight,
        TopLeft_TopRight_BottomRight,
        BottomLeft_BottomRight,
        TopLeft_BottomLeft_BottomRight,
        TopRight_BottomLeft_BottomRight,
        All
    }
}
