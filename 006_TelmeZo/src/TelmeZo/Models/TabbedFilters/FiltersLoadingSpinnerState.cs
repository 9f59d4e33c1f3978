namespace TelmeZo.Models.TabbedFilters
{
    /// <summary>
    /// Enumeration to control the filter buttons loading spinner. 
    /// </summary>
    public enum FiltersLoadingSpinnerState
    {
        /// <summary>
        /// Unselected and not loading.
        /// </summary>
        Unselected,
       
        /// <summary>
        /// Unselected and loading.
        /// </summary>
        Loading,
        
        /// <summary>
        /// Selected and not loading.
        /// </summary>
        Selected
    }
}
