/*
 * Sale or clearance mode selector: keyword, category, or undefined.
 */
namespace TelmeZo
{
    public enum SaleClearanceMode
    {
        SaleClearanceModeKeyword,
        SaleClearanceModeCategory,
        SaleClearanceModeUndefined
    }
}
