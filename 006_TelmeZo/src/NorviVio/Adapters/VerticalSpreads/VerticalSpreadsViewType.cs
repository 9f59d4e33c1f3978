/*
 * Fixed codes 0 to 2 for header, item and footer rows.
 */
namespace NorviVio.Adapters.VerticalSpreads
{
    public enum VerticalSpreadsViewType
    {
        Header = 0,
        Item = 1,
        Footer = 2
    }
}
