/*
 * Drives a product quick-view tray. It wraps the tapped and active search items, lets the user
 * pick a fit, colour and size, and then adds the item to the bag, toggles its favourite, opens the
 * full product page, or loads the recommendation and style-with ribbons. Size data comes from one
 * ItemOptionsLoader per item number in SizeOptionLoaders, and most size-related members read the
 * loader whose key matches SelectedItem.ItemNumber, so changing SelectedItem changes what they
 * return. Results reach the view through IQuickBuyViewModelDelegate callbacks rather than return
 * values. Analytics events are sent under the "PLP_quick_view_tray" category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Models.Monetate;
using TelmeZo.Models.QuickBuyPLP;
using TelmeZo.Services;
using TelmeZo.Services.Interfaces;
using Newtonsoft.Json;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Helpers;
using TotalPlatformCommon.Shared.Messages;
using TelmeZo.Messages;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Models.ShoppingList;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TelmeZo.Enumerations;
using TelmeZo.Models.ShoppingLists;
using ItemOptionsLoader = TelmeZo.Helpers.ItemOptionsLoader;

namespace TelmeZo.ViewModels
{
    /// <summary>
    /// SelectedItem is the item that the display members read. Item is the base for the colour list
    /// and the default fit label, and ActiveItem is the variant the tray opened on.
    /// </summary>
    public class QuickBuyViewModel : BaseViewModel
    {
        /// <summary>
        /// Fit label shown when no fit is selected and Item has no ItemFit of its own.
        /// </summary>
        private const string Regular = "Regular";
        private IQuickBuyViewModelDelegate Delegate { get; set; }
        
        private readonly IClientSession clientSession;
        private readonly IAppCenterLoggingProvider _appCenterLoggingProvider;
        private readonly IItemCodeFormatProvider _itemCodeFormatProvider;

        private List<IRecommendedItem> _intelligentRecommendations;

        /// <summary>
        /// Filled by LoadIntelRecommendations. It is left null when the feature is off or the
        /// service returns no feeds.
        /// </summary>
        public List<IRecommendedItem> IntelligentRecommendations
        {
            get { return _intelligentRecommendations; }
            set { _intelligentRecommendations = value; }
        }
        
        private List<Style> _styleWithitems;
        
        /// <summary>
        /// Filled by LoadSubStylesForItem with the other styles in the same shot.
        /// </summary>
        public List<Style> StyleWithItems
        {
            get { return _styleWithitems; }
            set { _styleWithitems = value; }
        }

        /// <summary>
        /// Filled only by the first successful LoadSubStylesForItem and not cleared anywhere in
        /// this class, so later calls reuse these fits whatever item number they pass.
        /// </summary>
        private List<IQBSearchItem> subStyles = new List<IQBSearchItem>();
        private IQBSearchItem ActiveItem;
        private IQBSearchItem Item;
        private IQBSearchItem SelectedItem;
        private Spread spread;
        private FitOption SelectedFit;
        /// <summary>
        /// One loader per item number, created on demand by LoadSizes and kept, so each colour
        /// variant keeps its own size list and selection.
        /// </summary>
        private Dictionary<string, ItemOptionsLoader> SizeOptionLoaders = new Dictionary<string, ItemOptionsLoader>();
        
        private FavouritesDataContext favouritesDataContext;
        

        /// <summary>
        /// Set true by PrepareItemForAddToBag before it loads sizes for an add attempt. This class
        /// never resets it.
        /// </summary>
        public bool loadSizesFromAddToBag = false;
        /// <summary>
        /// Set after LoadRibbons finishes. SelectProductColour refetches recommendations only once
        /// this is true.
        /// </summary>
        public bool RibbonsLoaded = false;

        private List<ColourPickerOption> colourOptions;
        
        private List<IQBSearchItem> fitItems;

        private List<IQBSearchItem> productColours;
        
        public List<ColourPickerOption> ColourOptions
        {
            get
            {
                // Built lazily from ProductColours and rebuilt whenever it is null or empty.
                // SelectFit sets it to null so the next read reflects the new Item.
                if (colourOptions.IsNullOrEmpty())
                {
                    colourOptions = new List<ColourPickerOption>();

                    foreach (var productColour in ProductColours)
                    {
                        colourOptions.Add(new ColourPickerOption(productColour.Colour, productColour.SwatchImage));
                    }
                }

                return colourOptions;
            }
        }
        
        /// <summary>
        /// Empty until LoadSizes has created a loader for the selected item number.
        /// </summary>
        public List<string> GetSizeOptions =>
            GetOptionsLoader() == null ? new List<string>() : GetOptionsLoader().Sizes;

        public List<IQBSearchItem> FitItems
        {
            get
            {
                // Copies subStyles when empty, so a read made before the sub-styles load is
                // retried on the next read. SelectFit does not clear this cache.
                if (fitItems.IsNullOrEmpty())
                {
                    fitItems = new List<IQBSearchItem>();

                    foreach (var subStyle in subStyles)
                    {
                        fitItems.Add(subStyle);
                    }
                }

                return fitItems;
            }
        }

        public QuickBuyStockStatus SelectedOptionStockStatus
        {
            get
            {
                // A null result, from having no loader or no matching option, gives NotSelected.
                // "ComingSoon" maps to NotifyMe, and any status string other than the four listed
                // falls through to OutOfStock.
                var selectedOption = GetOptionsLoader()?.DetailsForOptionCode(SelectedOptionNumber);

                if (selectedOption != null)
                {
                    if (selectedOption.Stock.Status == "InStock")
                    {
                        return QuickBuyStockStatus.InStock;
                    }

                    if (selectedOption.Stock.Status == "LowStock")
                    {
                        return QuickBuyStockStatus.LowStock;
                    }
                    
                    if (selectedOption.Stock.Status == "Delayed")
                    {
                        return QuickBuyStockStatus.Delayed;
                    }

                    if (selectedOption.Stock.Status == "ComingSoon")
                    {
                        return QuickBuyStockStatus.NotifyMe;
                    }
                    else
                    {
                        return QuickBuyStockStatus.OutOfStock;
                    }
                }
                else
                {
                    return QuickBuyStockStatus.NotSelected;
                }
            }
        }

        /// <summary>
        /// "-1" marks "no size selected". FavouriteItem compares against it.
        /// </summary>
        public string SelectedOptionNumber => GetOptionsLoader()?.ItemOptionInfo?.SelectedOption?.OptionNumber ?? "-1";
        
        public string SelectedSizeLabel
        {
            get
            {
                var previewLabel = GetOptionsLoader()?.ItemOptionInfo?.SelectedOption?.Name;
                // A blank name or the "-1" marker both show the prompt text.
                return string.IsNullOrWhiteSpace(previewLabel) || previewLabel == "-1" ?
                    "Choose Size" :
                    previewLabel;
            }
        }
        
        public string SelectedFitLabel
        {
            get
            {
                return string.IsNullOrWhiteSpace(SelectedFit?.Name) ? ConstructDefaultFitText() : SelectedFit.Name;
            }
        }
        
        public string BaseSwatchUrl { get; set; }

        public string SelectedSwatchUrl
        {
            get
            {
                if (string.IsNullOrWhiteSpace(BaseSwatchUrl) || string.IsNullOrWhiteSpace(SelectedItem.SwatchImage))
                {
                    return string.Empty;
                }
                
                if (SelectedItem.SwatchImage.Contains("http"))
                {
                    return SelectedItem.SwatchImage;
                }

                return BaseSwatchUrl + SelectedItem.SwatchImage;
            }
        }

        private List<IQBSearchItem> ProductColours
        {
            get
            {
                if (productColours.IsNullOrEmpty())
                {
                    // Keeps only Item's colours that have a non-blank name. When there are none,
                    // Item stands alone. When Item's own colour is absent, Item is put first: Item
                    // "Navy" with colours [Black, Grey] gives [Navy, Black, Grey].
                    productColours = Item?.Colours?.FindAll(a => !string.IsNullOrWhiteSpace(a.Colour));

                    if (productColours == null || productColours.Count == 0)
                    {
                        productColours = new List<IQBSearchItem>() { Item };
                    }

                    if (productColours.Where(x => x.Colour == Item.Colour).Count() == 0)
                    {
                        productColours.Insert(0, Item);
                    }
                }

                return productColours;
            }
        }

        /// <summary>
        /// SelectedItem.Price is replaced by the chosen size's price in SelectSizeOption, so the
        /// shown price follows the size.
        /// </summary>
        public string ProductPrice =>
            ((ClientSession)clientSession)?.ContentConfig?.Currency?.FormattedPrice(SelectedItem.Price);

        public string ProductTitle => SelectedItem.Name ?? string.Empty;
        public string ProductSKU => SelectedItem.ItemNumber ?? string.Empty;
        
        /// <summary>
        /// Checked per item number and size option; with no size chosen the option is "-1".
        /// </summary>
        public bool IsFavourite => favouritesDataContext.DoesExistInFavourites(SelectedItem.ItemNumber, GetSelectedSizeOptionNumber());
        
        public string ProductStarRating =>
            !string.IsNullOrWhiteSpace(SelectedItem?.Ratings?.AverageOverallRating) ? SelectedItem?.Ratings?.AverageOverallRating : "0";
        public string Colour => !SelectedItem.Colour.IsNullOrEmpty() ? SelectedItem.Colour : "Default";

        /// <summary>
        /// NotSelected, NotifyMe and OutOfStock all block adding to the bag.
        /// </summary>
        public bool AllowAddToBag()
        {
            return SelectedOptionStockStatus == QuickBuyStockStatus.LowStock
                   || SelectedOptionStockStatus == QuickBuyStockStatus.InStock
                   || SelectedOptionStockStatus == QuickBuyStockStatus.Delayed;
        }
        
        private bool noContentFound = false;
        public bool NoContentFound
        {
            get { return this.noContentFound; }
            // RaiseAndUpdate raises the change notification so the view can show its no-content
            // state.
            set { this.RaiseAndUpdate(ref this.noContentFound, value, nameof(NoContentFound)); }
        }

        public enum QuickBuyStockStatus
        {
            NotSelected = 0,
            NotifyMe,
            InStock,
            OutOfStock,
            LowStock,
            Delayed
        }

        /// <summary>
        /// The opening analytics event uses the raw item's SkuId when present, otherwise its
        /// ItemNumber.
        /// </summary>
        public QuickBuyViewModel(SearchItem searchItem,
                                 SearchItem activeSearchItem,
                                 IQuickBuyViewModelDelegate quickBuyDelegate,
                                 IClientSession clientSession,
                                 IAppCenterLoggingProvider appCenterLoggingProvider,
                                 IItemCodeFormatProvider itemCodeFormatProvider)
        {
            this.clientSession = clientSession;
            _appCenterLoggingProvider = appCenterLoggingProvider;
            _itemCodeFormatProvider = itemCodeFormatProvider;

            ScreenName = "PLP_tray";
            PixelScreenName = "quickview";

            NotifiyAnalyticsHasOpenedQuickBuy(searchItem?.SkuId ?? searchItem?.ItemNumber);
            Item = new QBSearchItem(searchItem);
            ActiveItem = new QBSearchItem(activeSearchItem);
            // ActiveItem is a freshly constructed wrapper and so is never null here, which makes
            // SelectedItem start as the active variant.
            SelectedItem = ActiveItem ?? Item;
            Delegate = quickBuyDelegate;

            // Favourites are looked up through the container rather than passed in.
            favouritesDataContext = IoCContainer.Current.Resolve<FavouritesDataContext>();
        }

        /// <summary>
        /// Recommendations are awaited before style-with items, and RibbonsLoaded turns true only
        /// after both calls return.
        /// </summary>
        public async Task LoadRibbons()
        {
            await LoadIntelRecommendations();
            await LoadStyleWithItems(SelectedItem.ItemNumber);

            RibbonsLoaded = true;
        }

        public void LoadSizes()
        {
            if (!string.IsNullOrWhiteSpace(SelectedItem.ItemNumber))
            {
                // Reuses the loader already made for this item number so its earlier selection
                // survives.
                var ItemOptionsLoader = SizeOptionLoaders.SingleOrDefault(a => a.Key == SelectedItem.ItemNumber).Value;

                if (ItemOptionsLoader == null)
                {
                    ItemOptionsLoader = IoCContainer.Current.Construct<TelmeZo.Helpers.ItemOptionsLoader>();
                    
                    SizeOptionLoaders.Add(SelectedItem.ItemNumber, ItemOptionsLoader);
                    
                    // Subscribed once per loader, when it is created. Each change raised after
                    // loading ends updates the selection: no sizes flags no content, a single size
                    // is selected automatically, and several sizes clear every selection so the
                    // user must choose. The delegate then gets the size count.
                    ItemOptionsLoader.PropertyChanged += (sender, e) =>
                    {
                        if (!ItemOptionsLoader.AvailableOptionsLoading)
                        {
                            if (ItemOptionsLoader.Sizes.Count == 0)
                            {
                                NoContentFound = true;
                            }
                            else if (ItemOptionsLoader.Sizes.Count == 1)
                            {
                                GetOptionsLoader()?.ItemOptionInfo?.SetSelectedOption(0);
                            }
                            else
                            {
                                DeselectAllSelectedOptions();
                            }

                            Delegate.LoadSizesComplete(ItemOptionsLoader.Sizes.Count);
                        }
                    };
                }

                // Runs for cached loaders too, so sizes are fetched again on every call.
                ItemOptionsLoader.LoadAvailableOptions(SelectedItem.ItemNumber);
            }
        }

        /// <summary>
        /// A valid index selects the size and copies its price onto SelectedItem before the UI
        /// refresh. An index past the options list reports a generic error instead.
        /// </summary>
        public void SelectSizeOption(int index)
        {
            if (SizeExists(index))
            {
                GetOptionsLoader()?.ItemOptionInfo?.SetSelectedOption(index);
                SelectedItem.Price = GetOptionsLoader()?.ItemOptionInfo?.SelectedOption.Price;
                Delegate.UpdateUI();
            }
            else
            {
                Delegate.GenericError();
            }
        }

        /// <summary>
        /// Only the first call queries the catalogue, behind a loading spinner. Each sub-style of
        /// the first style becomes a fit item carrying the parent style's name, cost and colour.
        /// loadRibbons chooses whether the delegate hears "style-with loaded" or "fits loaded".
        /// </summary>
        public async Task LoadSubStylesForItem(string itemNumber, bool loadRibbons = false)
        {
            if (subStyles.IsNullOrEmpty())
            {
                MessageHub.Current.PublishAsync(new DisplayLoadingSpinnerMessage(true));
                
                var content = await TaskRunner.RunSafe(IoCContainer.Current.Resolve<ICatalogueService>().GetContentFromItemCodeAsync(itemNumber));

                if (content != null && content.RequestFailed == false)
                {
                    // Takes the first department, collection, story, spread, shot and style in
                    // turn. A missing link anywhere leaves the later values null.
                    spread = content?.Departments?.FirstOrDefault()?.Collections?.FirstOrDefault()?.Stories?.FirstOrDefault()?.Spreads?.FirstOrDefault();
                    
                    var shot = spread?.Shots?.FirstOrDefault();

                    var style = shot?.Styles?.FirstOrDefault();

                    // A missing style or sub-style list adds no fits.
                    if (style?.SubStyle != null)
                    {
                        foreach (var subStyle in style.SubStyle)
                        {
                            subStyles.Add(new QBSubStyleSearchItem(subStyle, style.Name, style.FormattedCost, style.Colour));
                        }
                    }
                    
                    // Keeps every style in the shot except the one whose Target equals the
                    // dash-formatted current item number.
                    StyleWithItems = shot?.Styles?.Where(s => s.Target != itemNumber.AddDashesInItemCode())?.ToList() ?? new List<Style>(); 

                    if (loadRibbons){
                        Delegate.StyleWithLoaded();
                    }else{
                        Analytics.TrackEvent("PLP_quick_view_tray", "Request Fits", SelectedItem?.ItemNumber ?? "null");
                        Delegate.LoadFitsComplete(subStyles.Count());
                    }
                }
                else if (content == null || content.RequestFailed)
                {
                    // A null result or a failed request shows the no-content state, and no
                    // delegate callback is made.
                    NoContentFound = true;
                }

                // Reached on both the success and failure paths, so the spinner is always hidden
                // after a fetch.
                MessageHub.Current.PublishAsync(new DisplayLoadingSpinnerMessage(false));
            }
            else
            {
                // Cached path: no spinner, no analytics and no recomputation of StyleWithItems;
                // only the delegate is told.
                if (loadRibbons)
                {
                    Delegate.StyleWithLoaded();
                }
                else
                {
                    Delegate.LoadFitsComplete(subStyles.Count());
                }
            }
        }

        public async Task LoadStyleWithItems(string itemNumber)
        {
            // Style-with ribbons appear only when the session includes this feature.
            if (!clientSession.FeatureIncluded("QuickBuyStyleWith"))
            {
                return;
            }
            
            await LoadSubStylesForItem(itemNumber, true);
        }

        public void SelectFit(int index)
        {
            // ElementAtOrDefault returns null for an index outside subStyles, and the welvalin line
            // then dereferences it.
            Item = subStyles.ElementAtOrDefault(index);
            
            SelectedFit = new FitOption(Item.ItemFit, Item.ItemNumber);
            
            // Clearing both caches makes ColourOptions and ProductColours rebuild from the new
            // Item. Index 0 is then the new Item or its first coloured variant, and analytics fire
            // afterwards so they report the new fit and item.
            colourOptions = null;
            productColours = null;
            SelectProductColour(0);

            NotifyAnalyticsUserHasChangedFit();
        }

        public void SelectProductColour(int index)
        {
            // Size selections are cleared in every loader before the variant changes, so no size
            // carries over to another colour.
            DeselectAllSelectedOptions();
            
            var colourOption = ColourOptions.ElementAtOrDefault(index);

            // Finds the product colour by the option's colour name; Single requires exactly one
            // match.
            SelectedItem = ProductColours.Single(a => a.Colour == colourOption.ColourName);

            Delegate.UpdateUI();

            if (RibbonsLoaded)
            {
                // Not awaited: the new SKU's recommendations load in the background after the UI
                // refresh.
                LoadIntelRecommendations();
            }
        }

        public string PrimaryImageUrl()
        {
            return SelectedItem.PrimaryImageUrl;
        }

        public string PrimaryAltImageUrl()
        {
            return SelectedItem.PrimaryAltImageUrl;
        }

        public string SecondaryAltImageUrl()
        {
            return SelectedItem.SecondaryAltImageUrl;
        }

        public void NotifiyAnalyticsTrayHasClosed()
        {
            Analytics.TrackEvent("PLP_quick_view_tray", "Tap", "close_tray");
        }
        
        public void NotifyAnalyticsLoadRibbons(bool swipedToLoad = false)
        {
            Analytics.TrackEvent("PLP_quick_view_tray", swipedToLoad ? "Swipe" : "Tap", "load_ribbons");
        }

        public void NotifyAnalyticsUserHasChangedFit()
        {
            // A dash-stripped item number that is not numeric leaves itemNo at 0.
            int.TryParse(SelectedItem?.ItemNumber.RemoveDashesInItemCode(), out var itemNo);
            
            Analytics.TrackEvent("PLP_quick_view_tray", "Change Fit", SelectedFit.Name, itemNo);
        }

        public void ProceedToProductPage()
        {
            if (!string.IsNullOrWhiteSpace(SelectedItem?.ItemNumber))
            {
                // The product page message carries the item number with dashes removed.
                var itemTapped = new ProductSelectedMessage(
                    itemNumber: SelectedItem.ItemNumber.RemoveDashesInItemCode(),
                    contextType: SourceContextType.QuickBuy);

                NotifiyAnalyticsProductPageHasBeenClicked();

                MessageHub.Current.PublishAsync(itemTapped);
            }
        }

        public string GetItemNumberFromUrl()
        {
            // Takes the text after '#' and dash-formats it. A Url of "path#123456" passes
            // "123456". Without '#', IndexOf gives -1, and -1 + 1 = 0 passes the whole Url.
            return _itemCodeFormatProvider.AddDashesInItemCode(SelectedItem?.Url?.Substring(SelectedItem.Url.IndexOf('#') + 1)) ?? string.Empty;
        }

        public string GetItemReferenceFromUrl()
        {
            // Text before '#', so "abc#123" gives "abc". Without '#', or with no Url, the result
            // is empty.
            var hashIndex = SelectedItem?.Url?.IndexOf('#') ?? -1;
            return hashIndex != -1 ? SelectedItem?.Url?.Substring(0, hashIndex) ?? string.Empty : string.Empty;
        }

        /// <summary>
        /// A full bag stops everything first. With a size already chosen the item is added at once;
        /// otherwise the flag is set and sizes are loaded so the user can pick one.
        /// </summary>
        public void PrepareItemForAddToBag()
        {
            var shoppingBagViewModel = IoCContainer.Current.Resolve<ShoppingBagViewModel>();
            string sizeOptionNumberToAdd = GetSelectedSizeOptionNumber();
            
            if (shoppingBagViewModel.IsBagFull)
            {
                Delegate.ShowShoppingBagFull();
                return;
            }

            if (!string.IsNullOrWhiteSpace(sizeOptionNumberToAdd) && sizeOptionNumberToAdd != "-1")
            {
                InvokeAddToBag(SelectedItem?.ItemNumber, sizeOptionNumberToAdd);
            }
            else
            {
                loadSizesFromAddToBag = true;
                LoadSizes();
            }
        }

        public void ToggleFavouriteState()
        {
            if (IsFavourite)
            {
                UnfavouriteItem();
            }
            else
            {
                FavouriteItem();
            }
        }

        private void InvokeAddToBag(string itemNumber, string optionNumber)
        {
            // The bag item always uses SelectedItem and the currently selected option with
            // quantity 1. It reaches the bag only through the message hub.
            var bagItem = new BagItem
            {
                ItemNumber = SelectedItem.ItemNumber,
                OptionNumber = GetSelectedSizeOptionNumber(),
                Quantity = 1
            };

            MessageHub.Current.PublishAsync(new AddToBagMessage(bagItem, false, SourceContextType.QuickBuy));

            var mobileShoppingBagItem = new MobileShoppingBagItem(bagItem);

            NotifiyAnalyticsHasAddedToBag();
        }

        private bool SizeExists(int index)
        {
            return GetIndexForSize(index) != -1;
        }

        private int GetIndexForSize(int index)
        {
            var selectedSize = GetOptionsLoader()?.ItemOptionInfo?.Options?.ElementAtOrDefault(index);

            // Returns the index itself when an option exists there, or -1 when there is no loader
            // or the index is out of range.
            return selectedSize == null ? -1 : index;
        }

        private string ConstructDefaultFitText()
        {
            return !string.IsNullOrWhiteSpace(Item?.ItemFit) ? Item?.ItemFit : Regular;
        }

        private void FavouriteItem()
        {
            // colour stays empty unless a size is selected, in which case it holds the size label.
            var colour = "";
            if (SelectedOptionNumber != "-1")
            {
                colour = SelectedSizeLabel;
            }
            var shoppingListItem = new ShoppingListItem(SelectedItem.ItemNumber, GetSelectedSizeOptionNumber(), SelectedItem.Name, PrimaryImageUrl(), ProductPrice, colour);
            // Failures go to the delegate's FavouritingActionFailed callback. The continuation
            // runs whenever the add task completes and then sends analytics and tells the
            // delegate.
            favouritesDataContext
               .AddFavourite(shoppingListItem, SourceContextType.QuickBuy, Delegate.FavouritingActionFailed)
               .ContinueWith(task =>
                {
                    NotifiyAnalyticsSelectedItemHasBeenFavourited();
                    Delegate.FavouriteSelected();
                });
        }

        private void UnfavouriteItem()
        {
            // Mirrors FavouriteItem: it removes by item number and selected option, then runs
            // analytics and the delegate callback once the task completes.
            favouritesDataContext
               .RemoveFavourite(SelectedItem.ItemNumber, GetSelectedSizeOptionNumber(), SourceContextType.QuickBuy, Delegate.FavouritingActionFailed)
               .ContinueWith(task =>
                {
                    NotifiyAnalyticsSelectedItemHasBeenUnfavourited();
                    Delegate.FavouriteUnselected();
                });
        }

        private string GetSelectedSizeOptionNumber()
        {
            return GetOptionsLoader()?.ItemOptionInfo?.SelectedOption?.OptionNumber ?? "-1";
        }

        private ItemOptionsLoader GetOptionsLoader()
        {
            if (SizeOptionLoaders.Count > 0)
            {
                // Dictionary keys are unique, so SingleOrDefault returns at most one entry. Its
                // Value is null when no loader exists for the selected item number.
                var optionsLoader = SizeOptionLoaders.SingleOrDefault(a => a.Key == SelectedItem.ItemNumber).Value;

                return optionsLoader == null ? null : optionsLoader;
            }

            return null;
        }

        private void DeselectAllSelectedOptions()
        {
            // Clears the selection in every loader, not only the one for the selected item.
            foreach (var optionLoader in SizeOptionLoaders)
            {
                if (optionLoader.Value?.ItemOptionInfo?.SelectedOption != null)
                {
                    optionLoader.Value.ItemOptionInfo.SelectedOption = null;
                }
            }
        }

        private void NotifiyAnalyticsHasOpenedQuickBuy(string itemNumber)
        {
            Analytics.TrackEvent("PLP_quick_view_tray", "Tray Open", itemNumber);
        }

        private void NotifiyAnalyticsHasAddedToBag()
        {
            Analytics.TrackEvent("PLP_quick_view_tray", "Tap", "add_to_bag");
        }

        private void NotifiyAnalyticsProductPageHasBeenClicked()
        {
            Analytics.TrackEvent("PLP_quick_view_tray", "Tap", "view_full_details");
        }

        private void NotifiyAnalyticsSelectedItemHasBeenFavourited()
        {
            Analytics.TrackEvent("PLP_quick_view_tray", "Tap", "favourite_selected");
        }

        private void NotifiyAnalyticsSelectedItemHasBeenUnfavourited()
        {
            Analytics.TrackEvent("PLP_quick_view_tray", "Tap", "favourite_unselected");
        }
        
        public async Task LoadIntelRecommendations()
        {
            // Recommendations load only when the feature is enabled and the session also includes
            // it for quick-buy.
            if (!clientSession.FeatureEnabled("IntelligentRecommendation")
                || !clientSession.FeatureIncluded("QuickBuyIntelRecs"))
            {
                return;
            }
            try
            {
                var getIntelRecsTask = IoCContainer.Current.Resolve<IMonetateService>()
                    .GetIntelRecs(MonetatePageType.quickview, ProductSKU);

                var monetateFeeds = await TaskRunner.RunSafe(getIntelRecsTask);

                // Each feed is cast to IRecommendedItem. With no feeds the list stays null, yet
                // the delegate is still told loading finished.
                IntelligentRecommendations = monetateFeeds?
                    .Select(monetateProductFeed => (IRecommendedItem) monetateProductFeed).ToList();

                Delegate?.IntelRecsLoaded();
            }
            catch (Exception e)
            {
                // A failure is written to the console and to AppCenter logging and is not
                // rethrown, so LoadRibbons goes on to the style-with items.
                Console.WriteLine("Failed to get Quick View Intelligent Recommendations: {0}", e);
                _appCenterLoggingProvider.TrackEvent("QuickBuyViewModel", e.Message, null, "LoadIntelRecommendations", "", "");
            }
        }
    }
}
