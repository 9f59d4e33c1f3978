/*
 * Holds an optional search-results column layout and orientation, both null until a caller assigns
 * them.
 */
using TelmeZo.Enumerations;
using TotalPlatformCommon.Shared.Enumerations;

namespace TelmeZo.ViewModels
{
    public class ColumnLayoutCache
    {
        public SearchResultsColumnLayout? ColumnLayout { get; set; }
        public Orientation? Orientation { get; set; }
    }
}
