/*
 * Message carrying a review page request: product, sort order, page number, response and
 * description.
 */
using Microsoft.AppCenter.Analytics;
using TelmeZo.Models;
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class ProductReviewsMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        public string ProductId { get; set; }

        public string SortBy { get; set; }

        public int PageNumber { get; set; }

        public string ProductDescription { get; set; }

        public ReviewResponse ReviewResponse { get; set; }

        public ProductReviewsMessage(string productId, string sortBy, int pageNumber, ReviewResponse reviewResponse, string productDescription)
        {
            ProductId = productId;
            SortBy = sortBy;
            PageNumber = pageNumber;
            ReviewResponse = reviewResponse;
            ProductDescription = productDescription;
            // Each construction records a "Product Page" / "Reviews Star" event with the product
            // id, whether or not the message is ever published.
            Analytics.TrackEvent("Product Page", "Reviews Star", productId);
        }
    }
}
