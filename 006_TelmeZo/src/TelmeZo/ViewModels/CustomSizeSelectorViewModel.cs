/*
 * Holds the state of a size picker. Init supplies the options, the current selection, a callback,
 * sizing-guide settings and the item number, and it must run before the other members are used.
 * Rows ask for their state, selectability and title. SelectSize only records a choice, and the
 * callback receives it when ConfirmedSizeSelected is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Models;
using Xamarin.Essentials;

namespace TelmeZo.ViewModels
{
	public class CustomSizeSelectorViewModel : BaseViewModel
	{
		private List<ItemInfoOption> activeSizeOptions;
		private ItemInfoOption selectedSizeOption;
		private Action<ItemInfoOption> sizeSelectedAction;

		private SizingGuideVisibility sizingGuideStyle;
		private Department sizingGuideDepartment;
        private string itemNumber;

		public List<ItemInfoOption> ActiveSizeOptions { get => activeSizeOptions; set => activeSizeOptions = value; }
		public ItemInfoOption SelectedSizeOption { get => selectedSizeOption; set => selectedSizeOption = value; }

		public bool ShowPrice
		{
			// True when the trimmed prices give more than one distinct value, so "10.00" and "
			// 10.00" count as one and prices stay hidden.
			get => ActiveSizeOptions.Select(ao => ao.Price.Trim()).Distinct()?.Count() > 1;
		}

		public CustomSizeSelectorViewModel()
		{
			ScreenName = "Custom Size Selector";
			PixelScreenName = "customsizeselector";
		}

		public void Init(List<ItemInfoOption> ActiveSizeOptions, ItemInfoOption SelectedSizeOption, Action<ItemInfoOption> SizeSelectedAction, SizingGuideVisibility SizingGuideStyle, Department SizingGuideDepartment, string ItemNumber)
		{
			this.ActiveSizeOptions = ActiveSizeOptions;
			this.SelectedSizeOption = SelectedSizeOption;
			sizeSelectedAction = SizeSelectedAction;

			sizingGuideStyle = SizingGuideStyle;
			sizingGuideDepartment = SizingGuideDepartment;
            itemNumber = ItemNumber;
		}

		#region row methods
		public bool IsSelectable(ItemInfoOption optionForRow)
		{
			// Only the exact status "SoldOut" blocks selection. A null option or null stock counts
			// as selectable.
			return (optionForRow?.Stock?.Status ?? string.Empty) != "SoldOut";
		}

		public CustomSizeCellState CalculateCellState(ItemInfoOption optionForRow)
		{
			// Selection is checked first, so a selected sold-out option still shows as Selected.
			// If both the row and the selection are null, the row is also Selected.
			if (optionForRow == selectedSizeOption)
			{
				return CustomSizeCellState.Selected;
			}

			switch (optionForRow?.Stock?.Status ?? string.Empty)
			{
				case "SoldOut":
					return CustomSizeCellState.Unavailable;
				case "ComingSoon":
					return CustomSizeCellState.NotifyMe;
				default:
					return CustomSizeCellState.Default;
			}
		}
		#endregion

		#region actions
		public void SelectSize(ItemInfoOption selectedSize)
		{
			SelectedSizeOption = selectedSize;
		}

		public void ConfirmedSizeSelected()
		{
			// perform callback
			sizeSelectedAction(SelectedSizeOption);
		}

		// nav
		public void OpenSizeGuide()
		{
			const string serviceSender = "Custom Size Selector";
			// Publishes the guide request with the settings stored by Init, then logs the event
			// under this screen's name.
			MessageHub.Current.Publish(new SizingGuideSelectedMessage(itemNumber, sizingGuideStyle, true) { TargetDept = sizingGuideDepartment });
            Analytics.TrackEvent(serviceSender, "Sizing Guide", itemNumber);
        }

        public string GetRowTitle(int index)
        {
            // ShowPrice is judged across all options, so every row shows or hides its price
            // together. An index out of range passes the default element.
            return ActiveSizeOptions.ElementAtOrDefault(index).AvailabilityFormattedString(ShowPrice);
        }
		#endregion
	}
}
