/*
 * Row kinds of a visual search screen, with explicit codes 0 to 4.
 */
namespace TelmeZo.Enumerations
{
    public enum VisualSearchItemType
    {
        HeaderImage = 0,
        SearchBar = 1,
        SearchAll = 2,
        Category = 3,
        Nocategory = 4
    }
}
