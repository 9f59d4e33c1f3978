/*
 * Holds a CSS class name and the Tab list.
 */
using System.Collections.Generic;

namespace TelmeZo.Models.SBChairs
{
    public class TabGroup
    {
        public string CssClass { get; set; }
        public List<Tab> Tabs { get; set; }
    }
}
