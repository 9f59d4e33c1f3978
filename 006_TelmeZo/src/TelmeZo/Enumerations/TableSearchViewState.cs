/*
 * Search table states: filter open, filter closed, or sale and clearance.
 */
namespace TelmeZo.Enumerations
{
    public enum TableSearchViewState
    {
        FilterOpen,
        FilterClosed,
        SaleClearance
    }
}
