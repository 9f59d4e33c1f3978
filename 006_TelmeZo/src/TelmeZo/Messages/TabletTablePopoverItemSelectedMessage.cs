/*
 * Reports a popover picker choice as the TabletPickerTableType, the chosen option text and its
 * index, all from the constructor and settable later, with Sender settable too.
 */
using System;
using TelmeZo.Enumerations;
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class TabletTablePopoverItemSelectedMessage : ITinyMessage
    {
        public object Sender { get; set; }
        public TabletPickerTableType Type { get; set; }
        public string SelectedOption { get; set; }
        public int SelectedIndex { get; set; }

        public TabletTablePopoverItemSelectedMessage(TabletPickerTableType type, string selectedOption, int selectedIndex)
        {
            Type = type;
            SelectedOption = selectedOption;
            SelectedIndex = selectedIndex;
        }
    }
}
