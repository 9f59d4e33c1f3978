/*
 * Layout of a tabbed collection section, as public string fields, and its tab groups.
 */
using System.Collections.Generic;

namespace TelmeZo.Models.SBChairs
{
    public class SofaCollectionTab
    {
        public string Type;
        public string XStart;
        public string YStart;
        public string Width;
        public string Height;
        public string TabbedContentType;
        public List<TabGroup> TabGroups;
    }
}
