/*
 * Four filter view kinds; StockView is zero and the unset default.
 */
namespace TelmeZo.Enumerations
{
    public enum TabbedFiltersViewType
    {
        StockView,

        NonStockView,

        OptionView,

        SearchBarView
    }
}
