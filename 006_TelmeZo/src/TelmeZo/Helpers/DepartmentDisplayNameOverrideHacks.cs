/*
 * Two static, mutable lookup tables map path-like keys such as "/homeware" or "/women" to display
 * text: one for department names and one for collection link labels.
 */
using System.Collections.Generic;

namespace TelmeZo.Helpers
{
    public static class DepartmentDisplayNameOverrideHacks
    {
        public static Dictionary<string, string> DepartmentNameOverrides = new Dictionary<string, string>()
        {
            { "/homeware", "Home" },
            { "/veltavo", "Veltavo" }
        };

        public static Dictionary<string, string> CollectionLinkTextOverrides = new Dictionary<string, string>()
        {
            { "/women", "Women's Collection" },
            { "/men", "Men's Collection" }
        };
    }
}
