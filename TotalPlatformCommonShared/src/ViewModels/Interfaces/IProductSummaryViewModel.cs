/*
 * Lists what a product page's summary block binds to: the brand, title, item number and price
 * texts, the clearance, discount and special-event flags, the rating with its count and image, and
 * a command that opens the reviews.
 */
using System.Windows.Input;
using NGraphics;

namespace TotalPlatformCommon.Shared.ViewModels.Interfaces
{
    /// <summary>
    /// The title, price and rating block of a product page.
    /// </summary>
    public interface IProductSummaryViewModel : IBaseViewModel
    {
        string BrandLabel { get; }

        string TitleLabel { get; }

        string ItemNumberLabel { get; }

        string PriceLabel { get; }

        string WasPriceLabel { get; }

        string SaleLabel { get; }

        bool IsClearance { get; }

        bool IsDiscount { get; }

        bool IsSpecialEvent { get; }

        decimal Rating { get; }

        string RatingCount { get; }

        IImage RatingImageView { get; }

        ICommand ShowReviewsCommand { get; }
    }
}
