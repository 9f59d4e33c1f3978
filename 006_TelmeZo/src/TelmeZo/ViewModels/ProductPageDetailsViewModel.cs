using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using NGraphics;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Messages.Personalisation;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Services.Interfaces;
using Command = Xamarin.Forms.Command;

namespace TelmeZo.ViewModels
{
    /// <summary>
    /// The details part of the product page for one item: its style, the fit (sub-style), colour
    /// and size the user picks, the sizes loaded for the colour, reviews, notify-me and add to
    /// bag. InitViewModel gives it the shot (or the clearance item) the product page loaded.
    /// </summary>
    public class ProductPageDetailsViewModel : BaseViewModel
    {
        private const string PersonalisedFlag = "Y";

        /// <summary>
        /// The sizes of each colour, keyed by the colour's item number without dashes.
        /// </summary>
        public Dictionary<string, List<ItemInfoOption>> ItemSizes = new Dictionary<string, List<ItemInfoOption>>();

        /// <summary>
        /// The sizes of the active colour (a field, as the screen reads it with TryGetValue).
        /// </summary>
        public List<ItemInfoOption> ActiveOptions;

        /// <summary>
        /// Size, option number and colour of each size a notify-me was asked for.
        /// </summary>
        public List<string> NotifiedOptionNumbers { get; } = new List<string>();

        public ProductPageDetailsViewModel()
        {
            ScreenName = "Product Page Details";
            ShowReviewsCommand = new Command(ShowReviews);
        }

        public Func<string, string, string, bool> FavFunction { get; private set; }
        public string PageReference { get; private set; }
        public string OriginalLeadProduct { get; set; }
        public string LeadProductWithDash { get; private set; }
        public string SpreadImageUrl { get; private set; }
        public string SpreadUrl { get; set; }
        /// <summary>
        /// The item shown, without dashes.
        /// </summary>
        public string ItemNumber { get; set; }
        public bool FavouritingActive { get; private set; }
        public Favourite FavouriteDetails { get; private set; }
        public bool IsStyleWith { get; private set; }
        public ClearanceItemInfoItem ClearanceItemInfoItem { get; private set; }
        public string SearchTarget { get; private set; }
        public Department Department { get; set; }
        public List<SetItem> SetItems { get; set; }
        public bool InitFailed { get; private set; }
        public Style LeadStyle { get; private set; }
        public string FirstFitColor { get; set; }
        public string FitLabelText => "Fit";
        public CustomisedItemEditType CustomisedItemEditType { get; private set; } = CustomisedItemEditType.Unspecified;
        public LaunchPersonalisationPortalMessage PersonalisedItem { get; private set; } = new LaunchPersonalisationPortalMessage();
        public bool ShouldShowNonLivePersonalisationSection { get; set; }
        public bool ShouldShowAddToBagButton { get; set; } = true;
        public bool IsComingSoon { get; set; }

        /// <summary>
        /// Called when the sizes of the active colour have been loaded.
        /// </summary>
        public Action UpdateSizes { get; set; }

        public ICommand ShowReviewsCommand { get; }

        private SubStyle activeSubStyle;
        public SubStyle ActiveSubStyle
        {
            get => activeSubStyle;
            set => RaiseAndUpdate(ref activeSubStyle, value);
        }

        private CustomColor activeCustomColor;
        public CustomColor ActiveCustomColor
        {
            get => activeCustomColor;
            set => RaiseAndUpdate(ref activeCustomColor, value);
        }

        private ItemInfoOption activeOption;
        public ItemInfoOption ActiveOption
        {
            get => activeOption;
            set => RaiseAndUpdate(ref activeOption, value);
        }

        private ReviewResponse reviewResponse;
        public ReviewResponse ReviewResponse
        {
            get => reviewResponse;
            set => RaiseAndUpdate(ref reviewResponse, value);
        }

        private NotifyMeUI notifyMeUIStatus = NotifyMeUI.NoActionNeeded;
        public NotifyMeUI NotifyMeUIStatus
        {
            get => notifyMeUIStatus;
            set => RaiseAndUpdate(ref notifyMeUIStatus, value);
        }

        public string NotifyMeEmailAddress { get; set; }

        private string productName;
        public string ProductName
        {
            get => productName ?? LeadStyle?.Name ?? ClearanceItemInfoItem?.Name;
            set => productName = value;
        }

        public string DynamicTitle => ProductName;

        public string PriceText => ActiveOption?.CurrentPriceformattedString() ?? ActiveCustomColor?.FormattedCost ?? LeadStyle?.FormattedCost;

        private string productPrice;
        public string ProductPrice
        {
            get => productPrice ?? PriceText;
            set => productPrice = value;
        }

        /// <summary>
        /// The price before the reduction of the chosen size (else the colour's first); null when it was not reduced.
        /// </summary>
        public string WasPrice => IsReduced ? PricedOption.OriginalPriceFormattedString() : null;

        public bool IsSpecialEventItem => IsReduced && !IsInternational;

        public bool IsDiscountedOnInternational => IsReduced && IsInternational;

        public bool ShouldShowColourSection => ActiveSubStyle?.Colours?.Count > 0;

        public string AddToBagButtonText => (IsComingSoon ? "NOTIFY ME" : "ADD TO BAG").Translate().ToUpper();

        public IImage SizingGuideIcon => Svg("SizingGuideIcon", 24, 24);

        public IImage SizingGuideInternationalIcon => Svg("SizingGuideInternationalIcon", 24, 24);

        public IImage SharePlaceHolder => Svg("ShareIcon", 24, 24);

        private bool IsReduced => !string.IsNullOrWhiteSpace(PricedOption?.OriginalPrice) && PricedOption.OriginalPriceFormattedString() != PricedOption.CurrentPriceformattedString();

        /// <summary>
        /// The chosen size; before one is chosen, the first size of the colour.
        /// </summary>
        private ItemInfoOption PricedOption => ActiveOption ?? ActiveCustomColor?.Options?.FirstOrDefault();

        private static bool IsInternational => IoCContainer.Current.Resolve<IInternationalService>().IsInternational;

        /// <summary>
        /// Takes the item the product page shows: the lead style is the shot's style for the
        /// item (or the first one), then its fit and colour (the colour named selectedColor when
        /// given). InitFailed is set when there is neither a style nor a clearance item.
        /// </summary>
        public void InitViewModel(Func<string, string, string, bool> favFunction, string pageReference, string leadProduct, string spreadImageUrl,
            Shot shot, string itemNumber, bool favouritingActive, Favourite favouriteDetails, bool isStyleWith,
            ClearanceItemInfoItem clearanceItemInfoItem, string searchTarget, string selectedColor)
        {
            FavFunction = favFunction;
            PageReference = pageReference;
            OriginalLeadProduct = leadProduct;
            LeadProductWithDash = itemNumber ?? leadProduct?.AddDashesInItemCode();
            SpreadImageUrl = spreadImageUrl;
            ItemNumber = (itemNumber ?? leadProduct)?.RemoveDashesInItemCode();
            FavouritingActive = favouritingActive;
            FavouriteDetails = favouriteDetails;
            IsStyleWith = isStyleWith;
            ClearanceItemInfoItem = clearanceItemInfoItem;
            SearchTarget = searchTarget;

            if (clearanceItemInfoItem != null)
            {
                ItemNumber = clearanceItemInfoItem.ItemNumber?.RemoveDashesInItemCode() ?? ItemNumber;
                InitFailed = false;
                SetPersonalisedItem();
                return;
            }

            LeadStyle = shot?.Styles?.FirstOrDefault(s => s.Target?.RemoveDashesInItemCode() == ItemNumber) ?? shot?.Styles?.FirstOrDefault();
            if (LeadStyle == null)
            {
                InitFailed = true;
                return;
            }

            var subStyles = LeadStyle.SubStyle ?? new List<SubStyle>();
            ActiveSubStyle = subStyles.FirstOrDefault(ss => ss.Colours?.Any(c => c.RawItemNumber == ItemNumber) == true)
                             ?? subStyles.FirstOrDefault(ss => ss.IsDefault)
                             ?? subStyles.FirstOrDefault();

            var colours = ActiveSubStyle?.Colours ?? new List<CustomColor>();
            ActiveCustomColor = (string.IsNullOrEmpty(selectedColor) ? null : colours.FirstOrDefault(c => string.Equals(c.Colour, selectedColor, StringComparison.OrdinalIgnoreCase)))
                                ?? colours.FirstOrDefault(c => c.RawItemNumber == ItemNumber)
                                ?? colours.FirstOrDefault();
            FirstFitColor = ActiveCustomColor?.Colour;

            if (LeadStyle.Personalisation == PersonalisedFlag)
            {
                // A personalised item is personalised before it can go in the bag.
                CustomisedItemEditType = CustomisedItemEditType.NonLive;
                ShouldShowNonLivePersonalisationSection = true;
                ShouldShowAddToBagButton = false;
            }

            SetPersonalisedItem();
            InitFailed = false;
        }

        /// <summary>
        /// Fills ItemSizes for the active colour (or the item) from the colour's own options, the
        /// clearance item's, or the item options service, then calls UpdateSizes. A failed load
        /// leaves an empty list, so the key is always there.
        /// </summary>
        public virtual async Task LoadSizeData()
        {
            var key = ActiveCustomColor?.RawItemNumber ?? ItemNumber;
            if (key == null)
            {
                return;
            }

            List<ItemInfoOption> options = null;

            if (ClearanceItemInfoItem != null)
            {
                options = ClearanceItemInfoItem.ItemOptions?.ToList();
            }
            else
            {
                // The live stock of the item's options (and whether it is coming soon) comes from
                // the stock options service; the colour's own options are the fallback.
                var optionsTask = IoCContainer.Current.Resolve<ICatalogueService>().GetItemOptionsFromItemCodeAsync(key.AddDashesInItemCode());
                await TaskRunner.RunSafe(optionsTask);
                if (optionsTask.IsCompleted && !optionsTask.IsFaulted)
                {
                    var itemOptionInfo = optionsTask.Result?.ItemOptionInfo;
                    options = itemOptionInfo?.Options;
                    IsComingSoon = itemOptionInfo != null && itemOptionInfo.IsComingSoon && itemOptionInfo.IsComingSoonEnabled;
                }
                if (!(options?.Count > 0))
                {
                    options = ActiveCustomColor?.Options;
                }
            }

            ItemSizes[key] = options ?? new List<ItemInfoOption>();
            ActiveOptions = ItemSizes[key];
            RunOnUIThread(() => UpdateSizes?.Invoke());
        }

        /// <summary>
        /// The list of sizes to pick from is shown unless the item comes in one size only.
        /// </summary>
        public bool ShouldShowSizeDropDown()
        {
            return ActiveOptions?.Count > 1 || (ActiveOptions?.Count == 1 && ActiveOptions[0].Name != "ONE");
        }

        /// <summary>
        /// A clearance item has no sizing guide; other items open the new guide, falling back to
        /// the legacy one.
        /// </summary>
        public SizingGuideVisibility ShouldShowSizingGuideElement()
        {
            return ClearanceItemInfoItem != null ? SizingGuideVisibility.Gone : SizingGuideVisibility.NewFallbackToLegacy;
        }

        public string GetThumbnailImageUrl()
        {
            return ActiveCustomColor?.ImageUrl ?? LeadStyle?.ImageUrl ?? SpreadImageUrl;
        }

        /// <summary>
        /// Loads the reviews of the item; ReviewResponse is kept when the request fails.
        /// </summary>
        public async Task GetReview()
        {
            if (string.IsNullOrEmpty(ItemNumber))
            {
                return;
            }

            var reviewTask = IoCContainer.Current.Resolve<ICatalogueService>().GetReview(ItemNumber, "date");
            await TaskRunner.RunSafe(reviewTask);
            if (reviewTask.IsCompleted && !reviewTask.IsFaulted && !reviewTask.IsCanceled && reviewTask.Result != null)
            {
                ReviewResponse = reviewTask.Result;
            }
        }

        /// <summary>
        /// Puts the chosen size of the active colour in the bag; the bag stays closed so the
        /// screen can show its added-to-bag pop-over.
        /// </summary>
        public virtual void AddToBag()
        {
            if (ActiveOption == null)
            {
                return;
            }

            var itemNumber = ClearanceItemInfoItem?.ItemNumber ?? ActiveCustomColor?.ItemNumber ?? ItemNumber.AddDashesInItemCode();
            MessageHub.Current.PublishAsync(new AddToBagMessage(itemNumber, ActiveOption.OptionNumber, false, 1, null, null,
                SourceContextType.ProductPage, null, SpreadUrl));
        }

        /// <summary>
        /// Adds the chosen size (or the colour when no size is chosen) to the favourites, or
        /// removes it when it is there.
        /// </summary>
        public virtual void AddToFavourites()
        {
            IoCContainer.Current.Resolve<FavouritesDataContext>().ToggleFavourites(this, ActiveOption?.OptionNumber, GetThumbnailImageUrl(), ActiveOption?.Name);
        }

        public void AddedNonLivePersonalisedItemToBag()
        {
            ShouldShowNonLivePersonalisationSection = false;
            ShouldShowAddToBagButton = true;
        }

        /// <summary>
        /// Asks for an e-mail when the chosen size is back in stock.
        /// </summary>
        public void RequestNotifyMe(string emailAddress)
        {
            NotifyMeEmailAddress = emailAddress;

            MessageHub.Current.PublishAsync(new AddNotificationMessage(new AddNotificationRequest
            {
                ItemNumber = ActiveCustomColor?.ItemNumber ?? ItemNumber.AddDashesInItemCode(),
                OptionNumber = ActiveOption?.OptionNumber,
                EmailAddress = emailAddress
            }));

            NotifiedOptionNumbers.Add(ActiveOption?.Name + ActiveOption?.OptionNumber + ActiveCustomColor?.Colour);
        }

        public void ShowProductDescription()
        {
            MessageHub.Current.PublishAsync(new ProductDescriptionMessage(LeadStyle, ActiveSubStyle, ActiveCustomColor));
        }

        private void ShowReviews()
        {
            IoCContainer.Current.Resolve<INavigationProvider>().Navigate(typeof(ProductReviewViewModel), ProductReviewViewModel.GetNavData(ReviewResponse, ItemNumber, ProductName));
        }

        private void SetPersonalisedItem()
        {
            PersonalisedItem = new LaunchPersonalisationPortalMessage
            {
                ItemNumber = ClearanceItemInfoItem?.ItemNumber ?? ActiveCustomColor?.ItemNumber ?? LeadStyle?.Target ?? ItemNumber?.AddDashesInItemCode(),
                Chain = LeadStyle?.Chain,
                IsPersonalised = LeadStyle?.Personalisation,
                PersonalisedGiftTheme = LeadStyle?.PersonalisedGiftTheme,
                DDFulfiller = ActiveCustomColor?.DDFulfiller,
                ItemDescription = ProductName,
                FulfilmentType = LeadStyle?.FulfilmentType
            };
        }

        private static IImage Svg(string name, int width, int height)
        {
            return IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage(name, width, height, UnitType.Dp);
        }
    }
}
