/*
 * Holds the product summary block's values as settable properties, and each one raises a change
 * notice through RaiseAndUpdate so the bound view refreshes. SetItemNumberLabel only returns the
 * formatted number; the caller still has to assign the result to ItemNumberLabel.
 */
using System.Windows.Input;
using NGraphics;
using TelmeZo.Extensions;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

namespace TotalPlatformCommon.Shared.ViewModels
{
    /// <summary>
    /// The title, price and rating block of a product page; each change is announced.
    /// </summary>
    public class ProductSummaryViewModel : BaseViewModel, IProductSummaryViewModel
    {
        private string brandLabel;
        private string titleLabel;
        private string itemNumberLabel;
        private string priceLabel;
        private string wasPriceLabel;
        private string saleLabel;
        private bool isClearance;
        private bool isDiscount;
        private bool isSpecialEvent;
        private decimal rating;
        private string ratingCount;
        private IImage ratingImageView;
        private ICommand showReviewsCommand;

        public string BrandLabel { get => brandLabel; set => RaiseAndUpdate(ref brandLabel, value); }
        public string TitleLabel { get => titleLabel; set => RaiseAndUpdate(ref titleLabel, value); }
        public string ItemNumberLabel { get => itemNumberLabel; set => RaiseAndUpdate(ref itemNumberLabel, value); }
        public string PriceLabel { get => priceLabel; set => RaiseAndUpdate(ref priceLabel, value); }
        public string WasPriceLabel { get => wasPriceLabel; set => RaiseAndUpdate(ref wasPriceLabel, value); }
        public string SaleLabel { get => saleLabel; set => RaiseAndUpdate(ref saleLabel, value); }
        /// <summary>
        /// The three flags are independent, and nothing here stops more than one of them from being
        /// true at the same time.
        /// </summary>
        public bool IsClearance { get => isClearance; set => RaiseAndUpdate(ref isClearance, value); }
        public bool IsDiscount { get => isDiscount; set => RaiseAndUpdate(ref isDiscount, value); }
        public bool IsSpecialEvent { get => isSpecialEvent; set => RaiseAndUpdate(ref isSpecialEvent, value); }
        public decimal Rating { get => rating; set => RaiseAndUpdate(ref rating, value); }
        public string RatingCount { get => ratingCount; set => RaiseAndUpdate(ref ratingCount, value); }
        public IImage RatingImageView { get => ratingImageView; set => RaiseAndUpdate(ref ratingImageView, value); }
        /// <summary>
        /// This command is supplied from outside and stays null until a caller assigns one.
        /// </summary>
        public ICommand ShowReviewsCommand { get => showReviewsCommand; set => RaiseAndUpdate(ref showReviewsCommand, value); }

        /// <summary>
        /// The item number of the colour shown, with dashes; the style's own number when no colour
        /// is chosen.
        /// </summary>
        public string SetItemNumberLabel(string itemNumber, string styleTarget)
        {
            // An empty or null itemNumber falls back to styleTarget. An empty styleTarget is still
            // passed on to AddDashesInItemCode.
            var number = string.IsNullOrEmpty(itemNumber) ? styleTarget : itemNumber;
            // The null-conditional keeps a null number away from the extension method, so when
            // both inputs are null the result is null.
            return number?.AddDashesInItemCode();
        }
    }
}
