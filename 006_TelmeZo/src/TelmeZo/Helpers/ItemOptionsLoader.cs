/*
 * Fetches an item's options from the catalogue service once, storing the result in ItemOptionInfo
 * and one availability string per option in Sizes, with spinner messages published around the
 * call. OptionTitle and DetailsForOptionCode read that cached data by row or option code, so they
 * depend on a finished load.
 */
using System.ComponentModel;
using System;
using System.Linq;
using System.Collections.Generic;
using TelmeZo.Models;
using System.Threading.Tasks;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;

namespace TelmeZo.Helpers
{
	public class ItemOptionsLoader: INotifyPropertyChanged
	{
        public ItemOptionInfo ItemOptionInfo { get; set; }
		bool _availableOptionsLoading;
        public bool CalledByAddToBag { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
        
		public bool AvailableOptionsLoading
		{
			get
			{
				return _availableOptionsLoading;
			}
			set
			{
                _availableOptionsLoading = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("_availableOptionsLoading"));
            }
		}

        public List<string> Sizes { get; set; } = new List<string>();

        public async Task LoadAvailableOptions(string itemNumber)
        {
			// Already-loaded options skip the fetch; a new load also needs no fetch in progress
			// and a non-null itemNumber, otherwise the call does nothing.
			if (Sizes.Count > 0)
			{
				AvailableOptionsLoading = false;
            }
			else if (!AvailableOptionsLoading && itemNumber != null)
			{
                MessageHub.Current.PublishAsync(new DisplayLoadingSpinnerMessage(true));
                AvailableOptionsLoading = true;
                await TaskRunner.RunSafe(ClientSession.Current.catalogueService.GetItemOptionsFromItemCodeAsync(itemNumber)
					.ContinueWith(res => {
						// On a failed or faulted fetch the previous ItemOptionInfo and Sizes are
						// kept, but the flag and spinner are still reset below.
						if (res.IsCompleted && !res.IsFaulted)
						{
							ItemOptionInfo = res.Result?.ItemOptionInfo;
							Sizes.Clear();
							ItemOptionInfo?.Options?.ForEach(option => {
								// Sizes[i] matches Options[i], which OptionTitle relies on; a null
								// option adds a null entry.
								Sizes.Add(option?.AvailabilityFormattedString(false));
                            });
                        }
                        AvailableOptionsLoading = false;
                        MessageHub.Current.PublishAsync(new DisplayLoadingSpinnerMessage(false));
                    }));

            }
        }

        public ItemInfoOption DetailsForOptionCode(string optionCode)
        {
            return ItemOptionInfo.Options.Where(option => option.OptionNumber == optionCode).FirstOrDefault();
        }

        public string OptionTitle(int rowIndex)
        {
            var option = Sizes.ElementAtOrDefault(rowIndex) ?? string.Empty;
            var status = ItemOptionInfo?.Options?.ElementAtOrDefault(rowIndex)?.Stock?.Status ?? string.Empty;

            // Any status other than exactly InStock, including a missing one, adds the suffix; a
            // row past both lists yields only the suffix.
            if (!string.Equals(status, "InStock", StringComparison.Ordinal))
            {
                option += " - Currently out of stock";
            }
			return option;
        }
    }
}
