using TelmeZo.Infrastructure;

namespace NorviVio.Activities.Search
{
    /// <summary>
    /// The app modes the search screens check for.
    /// </summary>
    public static class AppModes
    {
        /// <summary>
        /// The clearance shop build, which has its own back-to-top behaviour on the results.
        /// </summary>
        public const AppMode ClearanceShop = AppMode.ClearanceShop;
    }
}
