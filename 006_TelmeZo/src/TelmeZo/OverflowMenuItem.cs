/*
 * A menu entry holding a title, a country-selector flag and an Action to invoke.
 */
using System;

namespace TelmeZo
{
    public class OverflowMenuItem
    {
        public string Title { get; set; }

        public bool CountrySelector { get; set; }

        public Action OnSelected { get; set; }
    }
}
