/*
 * Abstract base for collection links, giving each one a department URL.
 */
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
    public abstract class SecondaryNavigationCollectionLink : SecondaryNavigationItem
    {
        public string DepartmentUrl { get; set; }
    }
}
