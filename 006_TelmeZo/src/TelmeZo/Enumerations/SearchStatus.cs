/*
 * Four search states; Loading, not NotDefined, is the default value zero.
 */
namespace TelmeZo.Enumerations
{
    public enum SearchStatus
    {
        Loading,
        LoadedResults,
        LoadedNoResults,
        NotDefined
    }
}
