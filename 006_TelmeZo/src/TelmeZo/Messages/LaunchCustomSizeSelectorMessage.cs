/*
 * Bundles what a size picker needs: the available ItemInfoOption list, the current choice, the
 * sizing guide style and department, the item number, and a callback for the chosen size.
 */
using System;
using System.Collections.Generic;
using TinyMessenger;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Models;
using TelmeZo.Enumerations;

namespace TelmeZo.Messages
{
    public class LaunchCustomSizeSelectorMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public List<ItemInfoOption> ActiveSizeOptions { get; private set; }
        public ItemInfoOption SelectedSizeOption { get; private set; }
        public SizingGuideVisibility SizingGuideStyle { get; private set; }
        public Department SizingGuideDepartment { get; private set; }
        public string ItemNumber { get; private set; }
        public Action<ItemInfoOption> SelectedSizeAction;


        public LaunchCustomSizeSelectorMessage(List<ItemInfoOption> ActiveSizeOptions, ItemInfoOption SelectedSizeOption, Action<ItemInfoOption> SizeSelectedAction, SizingGuideVisibility SizingGuideStyle, Department SizingGuideDepartment, string ItemNumber)
        {
            // The parameters share the property names, so this. is what targets the properties.
            this.ActiveSizeOptions = ActiveSizeOptions;
            this.SelectedSizeOption = SelectedSizeOption;
            this.SizingGuideStyle = SizingGuideStyle;
            this.SizingGuideDepartment = SizingGuideDepartment;
            this.ItemNumber = ItemNumber;
            // The += on the still-null field leaves it equal to the passed delegate, or null if
            // none was passed; as a public field it can be added to or replaced later.
            this.SelectedSizeAction += SizeSelectedAction;
        }

    }

}
