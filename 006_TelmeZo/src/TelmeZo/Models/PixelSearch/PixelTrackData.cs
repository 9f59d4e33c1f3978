/*
 * Carries the values for one pixel track, which the tracking helper reads to build URL fragments.
 * Most text properties store their value escaped with Uri.EscapeDataString when set, so the helper
 * can concatenate them directly. GroupType, EventType, ProductID, ProductSKU and BasketValue are
 * stored exactly as given.
 */
using TelmeZo.Enumerations;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models.PixelSearch
{
    public class PixelTrackData
    {
        private string _pageType;
        private string _screenName;
        private string _productName;
        private string _category;
        private string _categoryID;
        private string _searchTerm;
        private string _orderID;
        private string _typedSearch;

        /// <summary>
        /// Passing null for screenName or pageType leaves them null, because the setters ignore
        /// null.
        /// </summary>
        public PixelTrackData(PixelTrackType pixelTrackType, bool isPageTrack = false, string screenName = null, string pageType = null)
        {
            PixelTrackType = pixelTrackType;
            IsPageTrack = isPageTrack;
            ScreenName = screenName;
            PageType = pageType;
        }

        /// <summary>
        /// The lowercased enum name becomes the ptype value, while IsPageTrack chooses between
        /// pageview and event parameters in the helper.
        /// </summary>
        public PixelTrackType PixelTrackType { get; set; }

        public bool IsPageTrack { get; set; }

        public string PageType
        {
            get => _pageType;

            set
            {
                // A null assignment is ignored and the previous value stays, so these properties
                // can never be cleared back to null. Assign raw text only once: "Red Sofa" is
                // stored as "Red%20Sofa", and assigning that stored value again gives
                // "Red%2520Sofa".
                if (value != null)
                {
                    _pageType = System.Uri.EscapeDataString(value);
                }

                return;
            }

        }
        public string ScreenName
        {
            get => _screenName;

            set
            {
                if (value != null)
                {
                    _screenName = System.Uri.EscapeDataString(value);
                }

                return;
            }
        }

        public string GroupType { get; set; }

        public string EventType { get; set; }

        public string ProductID { get; set; }

        public string ProductSKU { get; set; }

        public string ProductName
        {
            get => _productName;

            set
            {
                if (value != null)
                {
                    _productName = System.Uri.EscapeDataString(value);
                }

                return;
            }
        }

        public string Category
        {
            get => _category;

            set
            {
                if (value != null)
                {
                    _category = System.Uri.EscapeDataString(value);
                }

                return;
            }
        }

        public string CategoryID
        {
            get => _categoryID;

            set
            {
                if (value != null)
                {
                    _categoryID = System.Uri.EscapeDataString(value);
                }

                return;
            }
        }

        public string SearchTerm
        {
            get => _searchTerm;

            set
            {
                if (value != null)
                {
                    _searchTerm = System.Uri.EscapeDataString(value);
                }

                return;
            }
        }

        public string OrderID
        {
            get => _orderID;

            set
            {
                if (value != null)
                {
                    _orderID = System.Uri.EscapeDataString(value);
                }

                return;
            }
        }

        public string BasketValue { get; set; }

        /// <summary>
        /// Supplies the basket items and the FinalOrderValue that are checked before a conversion
        /// fragment is built.
        /// </summary>
        public SessionBag Bag { get; set; }

        public string TypedSearch
        {
            get => _typedSearch;

            set
            {
                if (value != null)
                {
                    _typedSearch = System.Uri.EscapeDataString(value);
                }

                return;
            }
        }
    }
}
