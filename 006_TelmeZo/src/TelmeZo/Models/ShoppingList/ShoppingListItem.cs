/*
 * Represents one shopping list entry and works out its displayed option, option code and price. It
 * prefers the option selected in a lazily created ItemOptionsLoader and otherwise falls back to
 * the values set at construction. GetPrice gives display text and GetRawPrice gives a number, and
 * both follow the same selected-option-first order.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using TelmeZo.Helpers;

namespace TelmeZo.Models.ShoppingList
{
    public class ShoppingListItem
    {
        public ShoppingListItem()
        {

        }

        /// <summary>
        /// The price is stored as FormattedPrice text, so the numeric Price stays 0. IsTradeable is
        /// set to true.
        /// </summary>
        public ShoppingListItem(string itemNumber, string optionCode, string description, string imageUrl, string price,string sizeDescription = null)
        {
            ItemNumber = itemNumber;
            OptionCode = optionCode;
            ItemDescription = description;
            ImageUrl = imageUrl;
            FormattedPrice = price;
            IsTradeable = true;
            SizeDescription = sizeDescription;
        }

        /// <summary>
        /// Only the identifiers are set, so IsTradeable stays false and the price fields stay at
        /// their defaults.
        /// </summary>
        public ShoppingListItem(string itemNumber, string optionCode)
        {
            ItemNumber = itemNumber;
            OptionCode = optionCode;
        }

        private ItemOptionsLoader optionLoader;

        public int ListId { get; set; }

        public string ItemNumber { get; set; }

        public string OptionCode { get; set; }

        public string LinkedItemNumber { get; set; }

        public string LinkedOptionNo { get; set; }

        public string SizeDescription { get; set; }

        public string ItemDescription { get; set; }

        public string ImageUrl { get; set; }

        public double Price { get; set; }

        public double MinPrice { get; set; }

        public double MaxPrice { get; set; }

        public bool IsTradeable { get; set; }

        public string FormattedPrice { get; set; }

        /// <summary>
        /// The loader is created on first access and then kept, so every option lookup on the same
        /// item shares one loader and its selection.
        /// </summary>
        public ItemOptionsLoader OptionsLoader
        {
            get
            {
                if (optionLoader == null)
                {
                    optionLoader = new ItemOptionsLoader();
                }
                return optionLoader;
            }
        }

        /// <summary>
        /// Uses the selected option's name when there is one, otherwise SizeDescription.
        /// </summary>
        public string SelectedOptionDescription() => OptionsLoader?.ItemOptionInfo?.SelectedOption?.Name ?? SizeDescription;

        /// <summary>
        /// Returns the selected option's number when an option is selected, otherwise the
        /// OptionCode given at construction.
        /// </summary>
        public string SelectedOptionCode()
        {
            if (HasSelectedOption())
            {
                return OptionsLoader.ItemOptionInfo.SelectedOption.OptionNumber;
            }
            return OptionCode;
        }
        /// <summary>
        /// Returns 0 both when nothing is selected and when the first option is the selected one.
        /// </summary>
        public int SelectedOptionIndex()
        {
            if (!HasSelectedOption())
            {
                return 0;
            }

            return OptionsLoader.ItemOptionInfo.Options.IndexOf(OptionsLoader.ItemOptionInfo?.SelectedOption);
        }
        public bool HasSelectedOption()
        {
            return OptionsLoader?.ItemOptionInfo?.SelectedOption != null;
        }

        /// <summary>
        /// Tries three sources in order: the selected option's formatted price, then a non-empty
        /// stored FormattedPrice, then a price built by the session currency. The last step passes
        /// true unless OptionCode is "-1", and it gives null when the session, config or currency
        /// is missing.
        /// </summary>
        public string GetPrice()
        {
            if (HasSelectedOption())
            {
                return OptionsLoader?.ItemOptionInfo?.SelectedOption?.FormattedPrice;
            }
            if (!string.IsNullOrEmpty(FormattedPrice))
            {
                return FormattedPrice;
            }

            return ClientSession.Current?.ContentConfig?.Currency?.FormattedPrice(Price, MinPrice, MaxPrice, this.OptionCode != "-1");
        }

        /// <summary>
        /// The price as a number for analytics: the first amount in the selected option's price text
        /// (such as "£12.50"), else Price.
        /// </summary>
        public double GetRawPrice()
        {
            if (HasSelectedOption())
            {
                // Commas are removed before matching, so "£1,299.50" becomes "£1299.50". The
                // pattern then matches "1299.50", which parses as 1299.5 with the invariant '.'
                // decimal point. A price with no digits falls through to Price.
                var amount = Regex.Match(OptionsLoader.ItemOptionInfo.SelectedOption.Price?.Replace(",", "") ?? string.Empty, @"\d+(\.\d+)?");
                if (amount.Success)
                {
                    return double.Parse(amount.Value, CultureInfo.InvariantCulture);
                }
            }
            return Price;
        }

    }
}
