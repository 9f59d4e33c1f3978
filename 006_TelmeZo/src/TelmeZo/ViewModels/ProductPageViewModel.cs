/*
 * Drives a product detail page: it loads catalogue content either by page reference or by item
 * code, then derives the styles, lead product, suit set items, active fit and colour, page cells
 * and image URL lists that the view binds to. InitAsync is the entry point, and a fetch runs
 * through GetContentForNonSaleItem into ProcessContentAsync. That method calls LoadProductData,
 * which runs DetermineInitialLeadProduct once and then CreateCellObjects, before the Monetate
 * banner and recommendations load. A clearance item skips this path and uses its own media and a
 * single sale cell. The active style, sub style and colour fields are shared state that the Update
 * methods and FetchImagesForItemCode read and replace, and view, list and error events go to
 * Firebase, GA and App Center along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using NGraphics;
using Xamarin.CommunityToolkit.ObjectModel;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.Models.Monetate;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Helpers;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared.Services.Interfaces;
using TelmeZo.Helpers;

namespace TelmeZo.ViewModels
{
    public class ProductPageViewModel : BaseViewModel
    {
        private readonly IClientSession clientSession;
        private readonly IAppCenterLoggingProvider _appCenterLoggingProvider;
        public CustomisedItemEditType CustomisedItemEditType { get; set; }
        /// <summary>
        /// Static, so the value is shared by every instance of this view model rather than held per
        /// page.
        /// </summary>
        public static bool RefreshPDPPage { get; set; } = true;
        private string placeholderTitle;
        public string PlaceholderTitle
        {
            // The getter turns a null backing field into an empty string, so callers and
            // ShouldShowPlaceholderView never see null from this property.
            get => placeholderTitle ?? string.Empty;
            set => placeholderTitle = value;
        }
        private string placeholderPrice;
        public string PlaceholderPrice
        {
            get => placeholderPrice ?? string.Empty;
            set => placeholderPrice = value;
        }
        private string placeholderItemNumber;
        public string PlaceholderItemNumber
        {
            get => placeholderItemNumber ?? string.Empty;
            set => placeholderItemNumber = value;
        }

        public object PlaceholderImageData { get; set; }

        /// <summary>
        /// Stores the title, price, item number and image data that the view can show as a
        /// placeholder; passing nulls clears them back to empty strings as read through the
        /// properties.
        /// </summary>
        public void AddPlaceholder(string productTitleText, string productPriceText, string productItemNumberText, object productImageData)
        {
            PlaceholderTitle = productTitleText;
            PlaceholderPrice = productPriceText;
            PlaceholderItemNumber = productItemNumberText;
            PlaceholderImageData = productImageData;
        }
        public bool ShouldShowPlaceholderView()
        {
            // The placeholder is shown only when all three texts are non-empty, image data is
            // present and ImageIsNotValid is false; any one missing piece gives false.
            return !string.IsNullOrEmpty(PlaceholderTitle) && !string.IsNullOrEmpty(PlaceholderPrice) && !string.IsNullOrEmpty(PlaceholderItemNumber) && PlaceholderImageData != null && !ImageIsNotValid;
        }

        private readonly IAnalyticsService _analytics;
        private readonly IFirebaseStrings _firebaseStrings;
        private Style activeStyle;
        private SubStyle activeSubStyle;
        private CustomColor activeColour;
        /// <summary>
        /// Item codes whose content has already been requested; FetchImagesForItemCode checks it to
        /// avoid repeat requests, and InitAsync clears it.
        /// </summary>
        private List<string> updatedItemColourCodes;
        /// <summary>
        /// Set by ProcessContentAsync when the first two styles both match the suit pattern, and
        /// reset to false otherwise.
        /// </summary>
        public bool IsSuitsItem;

        public ProductPageViewModel(IAppCenterLoggingProvider appCenterLoggingProvider, IClientSession clientSession)
        {
            _appCenterLoggingProvider = appCenterLoggingProvider;
            this.clientSession = clientSession;
            // Analytics and Firebase string services come from the IoC container rather than the
            // constructor parameters, so both must be registered before this view model is built.
            _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
            _firebaseStrings = IoCContainer.Current.Resolve<IFirebaseStrings>();
            ScreenName = "Product Page";
            // The zoom, thumbnail and fetched-code lists start empty here, so the later Clear and
            // Add calls on them do not hit null.
            ZoomImageUrls = new List<string>();
            ZoomImageThumbNails = new List<string>();
            updatedItemColourCodes = new List<string>();
        }
        
        /// <summary>
        /// Chooses among three cases: with no clearance item and no content it fetches content;
        /// with content already set it only processes it; with a clearance item it does nothing,
        /// since that item's setter has already marked content as processed.
        /// </summary>
        public override async Task InitAsync()
        {
            // Clears the fetched-code list so each initialisation can request colour content
            // again.
            updatedItemColourCodes.Clear();
            if (ClearanceItemInfoItem == null && Content == null)
            {
                await GetContentForNonSaleItem();
            }
            else if (ClearanceItemInfoItem == null)
            {
                await ProcessContentAsync();
            }
        }

        /// <summary>
        /// Fetches by PageReference when one is set, otherwise by ItemNumber. On success it stores
        /// Content, derives the personalisation flag and runs ProcessContentAsync; on failure it
        /// sets NoContentFound and logs the error to App Center and Firebase.
        /// </summary>
        public async Task GetContentForNonSaleItem()
        {
            var catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();
            if (!string.IsNullOrEmpty(PageReference))
            {
                Task<Content> productPageTask = catalogueService.GetProductPage(PageReference);
                // RunSafe is awaited first, and the task's own state is then checked. A faulted
                // task, a null result or a result with RequestFailed set all lead to the failure
                // branch.
                await TaskRunner.RunSafe(productPageTask);
                if (productPageTask.IsCompleted && !productPageTask.IsFaulted && productPageTask.Result != null && productPageTask.Result.RequestFailed != true)
                {
                    var content = productPageTask?.Result;
                    
                    // Only the first department, collection, story, spread and shot are read; a
                    // null anywhere along the chain gives a null shot.
                    var shot = content?.Departments?.FirstOrDefault()?.Collections?.FirstOrDefault()?.Stories?.FirstOrDefault()?.Spreads?.FirstOrDefault()?.Shots?.FirstOrDefault();
                    if (clientSession?.FeatureIncluded("Personalisation") == true)
                    {
                        if (shot?.Styles != null)
                        {
                            // Assigns the backing field directly, bypassing the IsCustomisedItem
                            // setter. Any() turns into "True" or "False" as text, and the flag
                            // stays unchanged when the feature is off or the shot has no styles.
                            isCustomisedItem = shot?.Styles?.Any(s => s.Personalisation == "Y" && s.Personalisation != null).ToString();

                        }
                    }
                    // Content is set before ProcessContentAsync because that method reads Spread,
                    // which is derived from Content.
                    Content = content;

                    // Bind ItemNumber and itemcolour changes
                    await ProcessContentAsync();
                }
                else if (productPageTask.IsFaulted || productPageTask?.Result == null || productPageTask?.Result?.RequestFailed == true)
                {
                    NoContentFound = true;
                    _appCenterLoggingProvider.TrackEvent("Product Page", ItemNumber, null, "Content Issue", "", "");
                    //Send log to firebase
                    IoCContainer.Current.Resolve<IAnalyticsService>().SendEventToFirebase("app_error", $"error_content_type", ItemNumber);
                }
            }
            else
            {
                // Setting PageReference to an empty string means DetermineInitialLeadProduct later
                // calls Contains('#') on a non-null string.
                PageReference = string.Empty;
                Task<Content> itemContentTask = catalogueService.GetContentFromItemCodeAsync(ItemNumber);
                // Records the page's own item code so FetchImagesForItemCode will not request the
                // same content again.
                updatedItemColourCodes.Add(ItemNumber);
                await TaskRunner.RunSafe(itemContentTask);
                if (itemContentTask.IsCompleted && !itemContentTask.IsFaulted && itemContentTask.Result != null && itemContentTask.Result.RequestFailed != true)
                {
                    Content = itemContentTask?.Result;

                    var shot = Content?.Departments?.FirstOrDefault()?.Collections?.FirstOrDefault()?.Stories?.FirstOrDefault()?.Spreads?.FirstOrDefault()?.Shots?.FirstOrDefault();


                    if (clientSession?.FeatureIncluded("Personalisation") == true)
                    {
                        if (shot?.Styles != null)
                        {
                            isCustomisedItem =  shot?.Styles?.Any(s => s.Personalisation == "Y" && s.Personalisation != null).ToString();

                        }
                    }


                    await ProcessContentAsync();
                }
                else if (itemContentTask.IsFaulted || itemContentTask?.Result == null || itemContentTask?.Result?.RequestFailed == true)
                {
                    NoContentFound = true;
                    _appCenterLoggingProvider.TrackEvent("Product Page", ItemNumber, null, "Content Issue", "", "");
                    IoCContainer.Current.Resolve<IAnalyticsService>().SendEventToFirebase("app_error", $"error_content_type", ItemNumber);
                }
            }
        }


        /// <summary>
        /// Loads the Monetate banner for the dashed lead product first, then the intelligent
        /// recommendations when that feature is enabled.
        /// </summary>
        public async Task GetIntelRecsAndBanner()
        {
            //Attempt to load MonetateBanner
            await LoadMonetateBanner(LeadProductWithDash);

            if (clientSession.FeatureEnabled("IntelligentRecommendation"))
            {
                var monetateRecsItems = await TaskRunner.RunSafe(IoCContainer.Current.Resolve<IMonetateService>().GetIntelRecs(MonetatePageType.productPage, LeadProductWithDash));
                // Each Monetate product feed is cast to IRecommendedItem; a null response from the
                // service leaves the list null here.
                IntelRecsItems = monetateRecsItems?.Select(monetateProductFeed => (IRecommendedItem)monetateProductFeed)?.ToList();
                if (IntelRecsItems == null)
                {
                    // Replaces a null list with an empty one so bindings and
                    // SendUpdatedRecommenedList always get a list.
                    IntelRecsItems = new List<IRecommendedItem>();
                }
                SendUpdatedRecommenedList();
            }
        }

        /// <summary>
        /// sends ga event update for the IntelRecs
        /// </summary>
        private void SendUpdatedRecommenedList()
        {
            if (this.IntelRecsItems?.Count > 0)
            {
                // Builds one RecommendedItem per recommendation, with index as its zero-based
                // position in the list; a missing price is sent as 0.
                var itemList = new List<RecommendedItem>();
                int index = 0;
                foreach (var style in this.IntelRecsItems)
                {
                    itemList.Add(new RecommendedItem(style.ProductTitle, style.ProductImage, style.ProductType, style.Price.GetValueOrDefault(), style.ItemNumber, style.Url, index));
                    index++;
                }

                var additionalParams = new Dictionary<object, object>();
                additionalParams.Add("list_name", "you_may_also_like");
                _analytics.SendEventToFirebase(_firebaseStrings.ViewItemList, itemList, additionalParams);
            }

        }

        /// <summary>
        /// Takes the lower bound of a price range. For example, "12.50-20.00" splits on '-' and
        /// parses "12.50" to 12.5, while "abc" or null fails to parse and returns 0.
        /// </summary>
        private double ExtractPriceIfRange(string price)
        {
            double priceValue = 0;

            if (price?.Contains("-") == true)
            {
                double.TryParse(price.Split('-')[0], out priceValue);
            }
            else
            {
                double.TryParse(price, out priceValue);
            }

            return priceValue;
        }

        /// <summary>
        /// sends ga event update for the style with items
        /// </summary>
        private void SendUpdatedStyleWithList()
        {
            // Sends the styled-with list only when there is at least one style. Each style's
            // Target is used as the item number and its ImageUrl as both the image and the URL.
            if (this.styles?.Count > 0)
            {
                var itemList = new List<RecommendedItem>();
                int index = 0;
                foreach (var style in this.Styles)
                {
                    itemList.Add(new RecommendedItem(style.Name, style.ImageUrl, style.FulfilmentType, ExtractPriceIfRange(style.Price), style.Target, style.ImageUrl, index));
                    index++;
                }

                var additionalParams = new Dictionary<object, object>();
                additionalParams.Add("list_name", "styled_with");
                _analytics.SendEventToFirebase(
                    _firebaseStrings.ViewItemList,
                    itemList, additionalParams);
            }
            
        }

        /// <summary>
        /// Rebuilds the page from Content. It sets the styles and the style-with flag, detects a
        /// suit set, loads product data and cells, picks the active style and colour, marks content
        /// as processed, and then loads the banner and recommendations.
        /// </summary>
        private async Task ProcessContentAsync()
        {
            var shot = Spread?.Shots?.FirstOrDefault();
            // An empty list replaces missing styles, so the Count checks below never hit null.
            Styles = shot?.Styles?.ToList() ?? new List<Style>();
            ShowStyleWith = Styles.Count > 1;
            if (Styles.Count > 1)
            {
                ShowStyleWith = true;
                SendUpdatedStyleWithList();
                var firstStyle = Styles.FirstOrDefault();
                var secondStyle = Styles.ElementAtOrDefault(1);
                // Both of the first two style names must match once lowercased. For example, "Navy
                // Suit: Jacket" becomes "navy suit: jacket" and matches; a name without "suit:
                // jacket" or "suit: trousers" does not.
                var suitPattern = "suit: (jacket|trousers)";
                if (Regex.IsMatch(firstStyle.Name.ToLower(), suitPattern) && Regex.IsMatch(secondStyle.Name.ToLower(), suitPattern))
                {
                    IsSuitsItem = true;
                    if (SetItems == null)
                    {
                        SetItems = new List<SetItem>();
                    }
                    // Set items are added only when the list is empty, so running this method
                    // again does not add the jacket and trousers a second time.
                    if (SetItems.Count == 0)
                    {
                        SetItems.Add(new SetItem { ItemNumber = firstStyle.Target, Name = firstStyle.Name, Brand = firstStyle.Brand, Price = firstStyle.Price });
                        SetItems.Add(new SetItem { ItemNumber = secondStyle.Target, Name = secondStyle.Name, Brand = secondStyle.Brand, Price = secondStyle.Price });
                    }
                }
                else
                {
                    IsSuitsItem = false;
                    SetItems = null;
                }
            }
            else
            {
                IsSuitsItem = false;
                ShowStyleWith = false;
                SetItems = null;
            }

            // Must run after SetItems and IsSuitsItem are settled, because CreateCellObjects,
            // called from LoadProductData, reads SetItems.
            LoadProductData();

            activeColour = null;
            activeStyle = Styles.FirstOrDefault();
            if (Styles?.Count > 0)
            {
                // Searches the first style's sub styles for the colour whose item number matches
                // ItemNumber after RemoveDashesInItemCode on both sides. The break ends only the
                // colour loop; the activeColour == null check skips the remaining sub styles once
                // a match is found.
                foreach (var subStyle in Styles[0].SubStyle)
                {
                    if (activeColour == null && subStyle.Colours?.Any() == true)
                    {
                        foreach (var colour in subStyle.Colours)
                        {
                            if (colour.ItemNumber?.RemoveDashesInItemCode()?.Equals(ItemNumber?.RemoveDashesInItemCode(), StringComparison.OrdinalIgnoreCase) == true)
                            {
                                activeSubStyle = subStyle;
                                activeColour = colour;
                                break;
                            }
                        }
                    }
                }
            }

            // ContentProcessed is set before the banner and recommendation requests are awaited,
            // so it does not wait on those calls.
            ContentProcessed = true;
            await GetIntelRecsAndBanner();
        }

        /// <summary>
        /// For a clearance item only the name is taken. Otherwise the lead product is worked out
        /// once, the first style's name becomes ProductName, and view_item and select_item events
        /// go to Firebase with the same item data. The cells are then rebuilt and a GA product view
        /// is sent.
        /// </summary>
        public void LoadProductData()
        {
            if (ClearanceItemInfoItem != null)
            {
                ProductName = ClearanceItemInfoItem.Name;
            }
            else
            {
                if (!InitialLeadSet)
                {
                    DetermineInitialLeadProduct();
                }
                var shot = Spread?.Shots?.FirstOrDefault();
                ProductName = shot?.Styles?.FirstOrDefault()?.Name;
                var itemData = GetItemDataForFirebase(shot?.Styles?.FirstOrDefault());
                var analyticsService = IoCContainer.Current.Resolve<IAnalyticsService>();
                analyticsService.SendEventToFirebase(_firebaseStrings.ViewItem, itemData);
                analyticsService.SendEventToFirebase(_firebaseStrings.SelectItem, itemData);
            }
            ProductData = CreateCellObjects();
            SendProductViewingToGA();
        }

        /// <summary>
        /// Matches the given sub style to the active style's sub styles by Fit. Every match
        /// replaces activeSubStyle and sends a fit-select event, so with duplicate fits the last
        /// match wins and one event is sent per match.
        /// </summary>
        public void UpdateActiveSubStyle(SubStyle subStyle)
        {
            if (activeStyle?.SubStyle != null && subStyle != null)
            {
                foreach (var styleSubStyle in activeStyle?.SubStyle)
                {
                    if (styleSubStyle.Fit.Equals(subStyle.Fit))
                    {
                        activeSubStyle = styleSubStyle;
                        _analytics.SendEventToFirebase("pdp", "pdp_fit_select", activeSubStyle?.Fit ?? "Undefined");
                    }
                }
            }
        }

        /// <summary>
        /// Works only when there is already an active colour with a non-null Colour. It then picks
        /// the colour in the active sub style with the same RawItemNumber; if none matches,
        /// activeColour stays as it was.
        /// </summary>
        public void UpdateActiveColour(CustomColor customColor)
        {
            if (activeColour?.Colour != null && customColor != null)
            {
                foreach (var colour in activeSubStyle?.Colours)
                {
                    if (colour.RawItemNumber == customColor.RawItemNumber)
                    {
                        activeColour = colour;
                    }
                }
            }
        }

        public void UpdateTitleAndImages()
        {
            // For a clearance item the display URLs swap "/iphonezoom/" for "/sale/" in the base
            // URL, while ZoomImageUrls keep the original base.
            if (ClearanceItemInfoItem != null)
            {

                // Wont have back to stock colors in Sale items
                string baseSaleUrl = ClearanceItemInfoItem.Media.ImageBaseUrl.Replace("/iphonezoom/", "/sale/", StringComparison.OrdinalIgnoreCase);
                this.imageUrls = ClearanceItemInfoItem.Media.MediaItems.Select(mi => baseSaleUrl + mi.FileName).ToList();

                ZoomImageUrls = ClearanceItemInfoItem.Media.MediaItems.Select(mi => ClearanceItemInfoItem.Media.ImageBaseUrl + mi.FileName).ToList();
            }
            else
            {
                ProductName = activeStyle?.Name ?? string.Empty;
                BrandLabel = activeStyle?.Brand ?? string.Empty;

                // Find item in list of media items to load image from AltImageImageURLs
                var altImages = activeColour?.AltImageImageURLs?.ToList();
                var mediaImages = activeColour?.Media?.MediaItems?.Select(mi => FormatImageUrl(mi)).ToList();
                this.imageUrls = MergeMediaAndAltImages(mediaImages, altImages);
                CreateZoomAndThumbnailUrls();
            }
            // ImageUrls ends up pointing at the ZoomImageUrls list itself, so the bound images are
            // the zoom URLs.
            ImageUrls = ZoomImageUrls;
        }

        /// <summary>
        /// FileName is used as a format string whose {0} placeholder is filled with "AltItemShot"
        /// for paths containing "/itemimages/" and with "shotview" otherwise. For example,
        /// "img/{0}/1.jpg" becomes "img/shotview/1.jpg", which CreateZoomAndThumbnailUrls can later
        /// rewrite.
        /// </summary>
        private string FormatImageUrl(MediaItem mediaItem)
        {
            if (mediaItem.FileName.ToLower().Contains("/itemimages/"))
            {
                return string.Format(mediaItem.FileName, "AltItemShot");
            }
            else
            {
                return string.Format(mediaItem.FileName, "shotview");
            }
        }

        /// <summary>
        /// Derives zoom and thumbnail URLs from each image URL. For example, ".../shotview/1.jpg"
        /// gives ".../shotzoom/1.jpg" and ".../minishot/1.jpg", and "/AltItemShot/" maps to
        /// "/AltItemZoom/" and "/AltItemThumb/".
        /// </summary>
        private void CreateZoomAndThumbnailUrls()
        {
            if (ImageUrls != null)
            {
                // Since ImageUrls can be the same list as ZoomImageUrls, callers assign a new
                // imageUrls before calling; otherwise this Clear would also empty the list that
                // the loop reads.
                ZoomImageUrls.Clear();
                ZoomImageThumbNails.Clear();

                foreach (var url in ImageUrls)
                {
                    ZoomImageUrls.Add(url.Replace("/shotview/", "/shotzoom/", StringComparison.OrdinalIgnoreCase).Replace("/AltItemShot/", "/AltItemZoom/", StringComparison.OrdinalIgnoreCase));
                    ZoomImageThumbNails.Add(url.Replace("/shotview/", "/minishot/", StringComparison.OrdinalIgnoreCase).Replace("/AltItemShot/", "/AltItemThumb/", StringComparison.OrdinalIgnoreCase));
                }
            }
        }


        /// <summary>
        /// Declared async void, so callers cannot await it or observe its exceptions. Each item
        /// code is requested at most once until InitAsync clears the list; the code is recorded
        /// before the request, so a failed request is not retried.
        /// </summary>
        public async void FetchImagesForItemCode(string itemCode)
        {
            if (!updatedItemColourCodes.Contains(itemCode))
            {
                updatedItemColourCodes.Add(itemCode);
                var itemContentTask = IoCContainer.Current.Resolve<ICatalogueService>().GetContentFromItemCodeAsync(itemCode);
                await TaskRunner.RunSafe(itemContentTask);
                if (itemContentTask.IsCompleted && !itemContentTask.IsFaulted && itemContentTask.Result != null && itemContentTask.Result.RequestFailed != true)
                {
                    Content itemContent = itemContentTask?.Result;
                    if (itemContent != null)
                    {
                        // Searches the colours of every style and sub style in the first shot for
                        // the one whose item number equals itemCode after RemoveDashesInItemCode
                        // on both.
                        var customColour = itemContent?.Departments?.FirstOrDefault()?.Collections?.FirstOrDefault()?.Stories?.FirstOrDefault()?.Spreads?.FirstOrDefault()?.Shots?.FirstOrDefault()?.Styles?.SelectMany(s => s.SubStyle).SelectMany(ss => ss.Colours).FirstOrDefault(colour => colour.ItemNumber.RemoveDashesInItemCode() == itemCode.RemoveDashesInItemCode());

                        if (customColour != null)
                        {
                            if (activeSubStyle != null)
                            {
                                // Switch CustomColour - Replace in Collection
                                var index = activeSubStyle.Colours.IndexOf(activeColour);
                                if (index >= 0)
                                {
                                    activeSubStyle.Colours.Insert(index, customColour);
                                    activeSubStyle.Colours.Remove(activeColour);
                                    UpdateActiveColour(customColour);
                                }
                            }

                            // Fetching Alt Images
                            var imageType = customColour?.Media?.ValidImageTypes?.FirstOrDefault(i => i.ToLower().Contains("view"));
                            var altImages = customColour?.AltImageImageURLs?.ToList();
                            var mediaImages = customColour?.Media?.MediaItems?.Select(mi => string.Format(mi.FileName, imageType)).ToList();
                            var mergedMediaImages = MergeMediaAndAltImages(mediaImages, altImages);
                            // Images are replaced only when the merged count differs from the
                            // current count; for example, 4 shown against 6 merged triggers a
                            // rebuild, while equal counts keep the current images.
                            if (ImageUrls.Count() != mergedMediaImages.Count())
                            {
                                imageUrls = mergedMediaImages;
                                CreateZoomAndThumbnailUrls();

                                ImageUrls = ZoomImageUrls;
                            }
                        }
                    }
                }
                else if (itemContentTask.IsFaulted || itemContentTask?.Result == null || itemContentTask?.Result?.RequestFailed == true)
                {
                    NoContentFound = true;
                    _appCenterLoggingProvider.TrackEvent("Product Page", ItemNumber, null, "Content Issue", "", "");
                    // Send log to firebase
                    IoCContainer.Current.Resolve<IAnalyticsService>().SendEventToFirebase("app_error", $"error_content_type", ItemNumber);
                }
            }
        }


        /// <summary>
        /// Returns media images followed by alt images, dropping each alt image whose last path
        /// segment, after RemoveDashesInItemCode, equals a media image's last segment. For example,
        /// media ["m/1.jpg"] with alt ["a/1.jpg", "a/2.jpg"] gives ["m/1.jpg", "a/2.jpg"]. If
        /// either list is null the result is empty.
        /// </summary>
        public List<string> MergeMediaAndAltImages(List<string> mediaImages, List<string> altImages)
        {
            var mergedImages = new List<string>();
            var altImgagesIndex = new List<string>();
            if (mediaImages != null && altImages != null)
            {
                foreach (var url in altImages)
                {
                    // altImgagesIndex[i] holds the normalised file name of altImages[i], so the
                    // two lists share indexes in the loop below.
                    altImgagesIndex.Add(url.Split('/', StringSplitOptions.None).LastOrDefault().RemoveDashesInItemCode());
                }
                mergedImages.AddRange(mediaImages);
                mergedImages.AddRange(altImages);
                foreach (var mediaImage in mediaImages)
                {
                    var mediaIndex = mediaImage.Split('/', StringSplitOptions.None).LastOrDefault().RemoveDashesInItemCode();
                    for (int i = altImages.Count() - 1; i >= 0; i--)
                    {
                        if (mediaIndex.Equals(altImgagesIndex.ElementAtOrDefault(i)))
                        {
                            // Remove deletes the first equal string, so one matching media image
                            // removes one copy of that alt URL from the merged list.
                            mergedImages.Remove(altImages.ElementAtOrDefault(i));
                        }
                    }
                }
            }

            return mergedImages;
        }

        /// <summary>
        /// Builds the page cells. A clearance item gets one sale cell. Otherwise a suit set that is
        /// not in style-with mode gets one product cell per set item, and any other product gets a
        /// single product cell, with a style-with cell always added last.
        /// </summary>
        private List<ProductCellObject> CreateCellObjects()
        {
            productData = new List<ProductCellObject>();

         
            // Clearance items always get product
            if (ClearanceItemInfoItem != null)
            {
                productData.Add(new ProductCellObject { Type = ProductCellType.SaleClearanceProduct });
            }
            else
            {

                // Set items with blank item numbers are skipped, and the lead product sorts first
                // because its key is 0. OrderBy is stable, so the other items keep their order.
                if (SetItems?.Any() == true&& !IsStyleWith)
                {
                    foreach (var item in SetItems
                        ?.Where(x => !string.IsNullOrWhiteSpace(x.ItemNumber))
                        .OrderBy(x => x.ItemNumber == LeadProduct ? 0 : 1))
                    {
                        var imageUrl = GetStyleWithImageUrl(item.ItemNumber).FirstOrDefault();
                        // Every set cell carries the page's ItemNumber in dashed form; the set
                        // item's own code goes into SearchTarget and picks its first zoom image.
                        productData.Add(new ProductCellObject { Type = ProductCellType.Product, ItemNumber = ItemNumber.AddDashesInItemCode(), SearchTarget = item.ItemNumber, ImageUrl = imageUrl });
                    }
                }
                else
                {
                productData.Add(new ProductCellObject { Type = ProductCellType.Product, ItemNumber = ItemNumber, SearchTarget = SearchTarget });

                }
                productData.Add(new ProductCellObject { Type = ProductCellType.StyleWith });
            }
            return productData;
        }

        /// <summary>
        /// With Content, it returns mapped media URLs only when there is more than one media item
        /// and ItemNumber is null or matches the lead product; with more than one media item for
        /// another item it falls through to null. Otherwise it filters alt media by item number, or
        /// returns a single default or lead-style image. Clearance items map media from their base
        /// URL.
        /// </summary>
        public List<string> CreateImageURL(ValidImageType imageType, string defaultColourImageUrl = null)
        {
            var imageUrls = new List<string>();
            if (Content != null)
            {
                var shot = Spread?.Shots?.FirstOrDefault();
                var findLeadStyle = shot?.Styles?.FirstOrDefault(s => s.Target.Equals(LeadProductWithDash, StringComparison.OrdinalIgnoreCase));
                var media = shot?.Media;
                var altMedia = shot?.AltMedia;
                var mediaCount = media?.MediaItems?.Count();
                // Get main media
                if (mediaCount > 1)
                {
                    var removeDashes = ItemNumber?.RemoveDashesInItemCode();
                    // A null ItemNumber makes the ?? true apply, so the media list is used as if
                    // the item were the lead product.
                    if (removeDashes?.Equals(LeadProduct.RemoveDashesInItemCode()) ?? true)
                    {
                        var listUrls = media?.MediaItems?.Select(mi =>
                        {
                            switch (imageType)
                            {
                                case ValidImageType.ThumbNail:
                                    return mi.GetThumbNailImage(PageNumber, Content.Media.ImageBaseUrl);
                                case ValidImageType.Image:
                                    return mi.GetImageUrlOfType(imageType, Content?.Media?.ImageBaseUrl, PageNumber);
                                case ValidImageType.Zoom:
                                    // Zoom uses the plain base URL when the spread has no page,
                                    // and otherwise a size-560 URL that includes PageNumber.
                                    return Spread?.Page == null ? mi.GetImageUrlFromBase(media?.ImageBaseUrl) : mi.GetImageUrlOfSize(560, media?.ImageBaseUrl, PageNumber);
                                default:
                                    return null;
                            }
                        });

                        return listUrls?.ToList();
                    }
                }
                else if (altMedia?.MediaItems.Count > 1)
                {
                    // Keeps alt media whose name, after normalisation, contains the item number,
                    // or the lead product when ItemNumber is null. Image types other than
                    // thumbnail and image produce null entries.
                    var listUrls = altMedia?.MediaItems?.ToList().Where(m => m.Name.RemoveDashesInItemCode().Contains(ItemNumber?.RemoveDashesInItemCode() ?? LeadProduct.RemoveDashesInItemCode())).Select(mi =>
                    {
                        switch (imageType)
                        {
                            case ValidImageType.ThumbNail:
                                return mi.GetImageUrlOfType(ValidImageType.ThumbNail,  media?.ImageBaseUrl);
                            case ValidImageType.Image:
                                return mi.GetImageUrlOfType(ValidImageType.ImageProductPage,  media?.ImageBaseUrl);
                            default:
                                return null;
                        }
                    });

                    return listUrls?.ToList();
                }
                // Otherwise return defaultColour image url or image url from find matching style
                else
                {
                    // Reached when there is at most one media item and at most one alt item; a
                    // supplied default colour URL takes precedence over the lead style's image.
                    return new List<string> { defaultColourImageUrl ?? findLeadStyle.ImageUrl };
                }
            }
            // Else get images from ClearanceItemInfoItem
            else if (ClearanceItemInfoItem != null)
            {
                var imageBaseURL = ClearanceItemInfoItem?.Media?.ImageBaseUrl;
                if (imageBaseURL != null)
                {
                    var listUrls = ClearanceItemInfoItem?.Media?.MediaItems.Select(mi => mi.GetImageUrlFromBase(imageBaseURL));
                    return listUrls?.ToList();
                }


            }
            return null;
        }

        /// <summary>
        /// Returns one image URL by position: from the first shot's media when Content is set, with
        /// an empty string if that is missing; from clearance media otherwise; and null when there
        /// is neither.
        /// </summary>
        public string CreateImageURL(ValidImageType imageType, int imagePosition)
        {
            if (Content != null)
            {
                return Spread?.Shots?.FirstOrDefault()?.Media?.GetImageUrlOfType(imageType, imagePosition) ?? string.Empty;
            }
            else if (ClearanceItemInfoItem != null)
            {
                return ClearanceItemInfoItem.Media.GetClearanceImageUrl(imagePosition);
            }
            return null;
        }

        /// <summary>
        /// Finds the style whose Target equals itemCode, then tries the dashed form. It returns an
        /// empty list when neither matches, media URLs when the style has media, and otherwise one
        /// lead image URL built from the code with dashes removed, for example "123-456" to
        /// "123456".
        /// </summary>
        public List<string> GetStyleWithImageUrl(string itemCode, ValidImageType imageType = ValidImageType.Zoom)
        {
            var styleItem = Styles?.FirstOrDefault(s => s.Target == itemCode);
            if (styleItem == null)
            {
                styleItem = Styles?.FirstOrDefault(s => s.Target == itemCode.AddDashesInItemCode());
            }
            if (styleItem == null)
            {
                return new List<string>();
            }
            if (styleItem?.Media != null)
            {
                // ImageProductPage URLs are built with the style's page reference; every other
                // requested type gets the size-560 URL.
                var listUrls = styleItem?.Media?.MediaItems.Select(mi => imageType == ValidImageType.ImageProductPage ? mi.GetImageUrlOfTypewithPageRef(ValidImageType.ImageProductPage, styleItem.PageReference, ImageBaseURL) : mi.GetImageUrlOfSize(560, ImageBaseURL, styleItem.PageReference));
                return listUrls?.ToList();
            }
            else
            {
               itemCode = itemCode.Replace("-", "");
               return new List<string> { UrlHelper.GetLeadImageUrl(itemCode) };
            }

           
        }
        
        public bool IsSpecialEventItem { get; set; }

        /// <summary>
        /// Title precedence is the clearance item name, then the selected style, then the first
        /// style in the first shot, then an empty string.
        /// </summary>
        public string GetCurrentItemTitle()
        {
            if (this.ClearanceItemInfoItem != null)
                return this.ClearanceItemInfoItem.Name;
            if (CurrentSelectedStyle != null)
                return CurrentSelectedStyle.Name;
            return Spread?.Shots?.FirstOrDefault()?.Styles?.FirstOrDefault()?.Name ?? string.Empty;
        }

        /// <summary>
        /// Without a shot sequence the reference is the part of SpreadUrl before '#', for example
        /// "abc#123" gives "abc". With a sequence it is Book + Page + "s" + Sequence, for example
        /// "B", "12" and "3" give "B12s3".
        /// </summary>
        public string GetPageReference()
        {
            var pageReference = string.Empty;
            var shot = Spread?.Shots?.FirstOrDefault();
            if (string.IsNullOrEmpty(shot?.Sequence))
            {
                if (!String.IsNullOrEmpty(SpreadUrl))
                {
                    pageReference = SpreadUrl.Split('#').FirstOrDefault();
                }
            }
            else
            {
                pageReference = Spread?.Book + Spread?.Page + "s" + shot?.Sequence;
            }
            return pageReference;
        }
        public List<Logo> GetLogos()
        {
            var shot = this.Spread?.Shots?.FirstOrDefault();
            // Logos come from the style whose Target matches the dashed lead product, ignoring
            // case; no match gives an empty list.
            var findLeadStyle = shot?.Styles?.FirstOrDefault(s => s.Target.Equals(LeadProductWithDash, StringComparison.OrdinalIgnoreCase));
            return findLeadStyle?.Logos ?? new List<Logo>();
        }

        /// <summary>
        /// Selecting a style makes it the lead; it counts as style-with only when its undashed
        /// target differs from OriginalLeadProduct. Passing null restores the original lead, clears
        /// style-with and clears CurrentSelectedStyle.
        /// </summary>
        public void SetLeadProduct(Style selectedStyle)
        {
            if (selectedStyle != null)
            {
                LeadProduct = selectedStyle.Target.RemoveDashesInItemCode();
                LeadProductWithDash = selectedStyle.Target;
                IsStyleWith = LeadProduct != OriginalLeadProduct;
                CurrentSelectedStyle = selectedStyle;
            }
            else
            {
                LeadProduct = OriginalLeadProduct?.RemoveDashesInItemCode();
                LeadProductWithDash = LeadProduct?.AddDashesInItemCode();
                IsStyleWith = false;
                CurrentSelectedStyle = selectedStyle;
            }
        }

        /// <summary>
        /// Sets the lead product from favourite details first, then from the text after '#' in
        /// PageReference, then from the first style's target. It then fixes OriginalLeadProduct,
        /// ProductId and PageNumber and, when ItemNumber differs from the lead, looks for the style
        /// containing it.
        /// </summary>
        public void DetermineInitialLeadProduct()
        {
            bool foundSearchTarget = false;
            SearchTarget = ItemNumber;
            InitialLeadSet = true;
            if (FavouriteDetails != null)
            {
                LeadProduct = FavouriteDetails.LeadItemCode.RemoveDashesInItemCode();
                LeadProductWithDash = FavouriteDetails.LeadItemCode;
                IsStyleWith = FavouriteDetails.IsStyleWith;
                ProductId = FavouriteDetails.ItemCode.RemoveDashesInItemCode();
            }
            else if (PageReference.Contains('#'))
            {
                // For example, a PageReference of "abc#123456" gives LeadProduct "123456" after
                // trimming.
                LeadProduct = PageReference.Substring(PageReference.IndexOf('#') + 1).Trim();
                LeadProductWithDash = LeadProduct.AddDashesInItemCode();
                IsStyleWith = false;
            }
            else
            {
                LeadProductWithDash = Spread?.Shots?.FirstOrDefault()?.Styles?.FirstOrDefault()?.Target;
                if (!String.IsNullOrEmpty(LeadProductWithDash))
                {
                    LeadProduct = LeadProductWithDash.RemoveDashesInItemCode();
                }               
            }
            // Captured before the style-with search, so SetLeadProduct compares later selections
            // against this lead.
            OriginalLeadProduct = LeadProduct;

            if (String.IsNullOrEmpty(ProductId))
            {
                ProductId = LeadProduct;
            }

            SortBy = "SubmissionTime";
            // A missing or non-numeric page leaves pageNumber at 0.
            int.TryParse(Spread?.Page, out int pageNumber);
            PageNumber = pageNumber;

            // DetermineInitialStyle
            if (SearchTarget != null && LeadProduct.RemoveDashesInItemCode() != SearchTarget.RemoveDashesInItemCode())
            {
                IsStyleWith = true;
                var styles = Spread?.Shots?.FirstOrDefault()?.Styles;
                if (styles != null)
                {
                    foreach (var style in styles)
                    {
                        foreach (var subStyle in style?.SubStyle)
                        {
                            foreach (var colour in subStyle.Colours)
                            {
                                if (!foundSearchTarget)
                                {
                                    foundSearchTarget = colour.RawItemNumber.Equals(SearchTarget, StringComparison.OrdinalIgnoreCase);
                                    if (foundSearchTarget)
                                    {
                                        SetLeadProduct(style);
                                    }
                                }
                            }
                        }
                    }
                }
                if (!foundSearchTarget)
                {
                    // With no matching colour, SearchTarget is cleared but IsStyleWith stays true.
                    SearchTarget = string.Empty;
                }
            }
        }

        /// <summary>
        /// Tags a Product event carrying the dashed lead product ID and the source context.
        /// </summary>
        public void TrackProductViewed()
        {
            var attributes = new Dictionary<string, string>
            {
                { "ProductID", LeadProductWithDash },
                { "Source", Source.ToString() }
            };

            Analytics.TagEvent("Product", _firebaseStrings.ViewItem, attributes);
        }

        public async Task LoadMonetateBanner(string productWithDash)
        {
            Task<MonetateBannerContentData> bannerTask =
                IoCContainer.Current.Resolve<IMonetateService>().GetBannerContent(MonetatePageType.productPage, new List<string>{ productWithDash });

            await TaskRunner.RunSafe(bannerTask);
            MonetateBannerContentData bannerContentData = bannerTask.IsCompleted && !bannerTask.IsFaulted ? bannerTask.Result : null;
            // A null response or an empty image URL skips the banner: for null data the chain
            // gives a null, which does not equal true.
            if (!bannerContentData?.imageURL?.IsNullOrEmpty() == true)
            {
                this.BannerContent = bannerContentData;
                if (IoCContainer.Current.TryResolve<IImageService>(out IImageService imageService))
                {
                    // Preloads the banner image, and MonetateBannerLoadComplete is passed as the
                    // callback that receives the loaded ratio.
                    imageService?.ExecutePreloadImageWithDataSuccess(bannerContentData?.imageURL, 24, bannerContentData, MonetateBannerLoadComplete);
                }
            }
        }

        /// <summary>
        /// Stores the ratio that MonetateBannerHeight uses and reassigns the banner; the
        /// BannerContent setter ignores it when the image URL is unchanged.
        /// </summary>
        public void MonetateBannerLoadComplete(float ratio, MonetateBannerContentData bannerContentData)
        {
            if (MonetateBannerRatio != ratio)
            {
                MonetateBannerRatio = ratio;
            }
            this.BannerContent = bannerContentData;
        }

        /// <summary>
        /// Publishes a countdown-timer request for the item through the message hub; this class
        /// does not handle the reply.
        /// </summary>
        public void RequestCountdownTimer(string productItemNumber)
        {
            MessageHub.Current.Publish(new RequestCountdownTimer(productItemNumber));
        }

        /// <summary>
        /// Generates the product item used for GA
        /// </summary>
        /// <returns></returns>
        public SearchItem GenerateProductItem()
        {
            SearchItem productItem = null;
            // Returns null when there is no ItemNumber, and substitutes empty strings for a
            // missing name or colour.
            if (!string.IsNullOrEmpty(ItemNumber))
                        productItem = new SearchItem
                        {
                            ItemNumber = this.ItemNumber,
                            Name = this.ProductName ?? string.Empty,
                            Colour = this.SelectedColor ?? string.Empty
                        };

            return productItem;
        }

        /// <summary>
        /// Sends the product view to GA
        /// </summary>
        /// <returns></returns>
        public bool SendProductViewingToGA()
        {
            // Returns false without sending anything when ItemNumber is empty, so
            // GenerateProductItem is never passed to GA as null from here.
            if (string.IsNullOrEmpty(ItemNumber))
            {
                return false;
            }
            Analytics.SendProductViewToGA(GenerateProductItem());
            return true;
        }

        /// <summary>
        /// Returns an empty dictionary when the style or its sub styles are missing. Otherwise the
        /// price is the lower bound from ExtractPriceIfRange, the variant is the first sub style's
        /// Fit and the quantity is the text "1".
        /// </summary>
        private IDictionary<object, object> GetItemDataForFirebase(Style item)
        {
            if (item == null || item.SubStyle == null)
            {
                return new Dictionary<object, object>();
            }

            return new Dictionary<object, object> {
                { _firebaseStrings.ItemName, item.Name },
                { _firebaseStrings.ItemId, item.Target },
                { _firebaseStrings.Currency, ClientSession.Current.AppConfig.CurrencyCode},
                { _firebaseStrings.Price, Convert.ToDouble(ExtractPriceIfRange(item.Price))},
                { _firebaseStrings.ItemCategory, item.Category },
                { _firebaseStrings.ItemVariant, item.SubStyle.FirstOrDefault()?.Fit },
                { _firebaseStrings.Quantity, "1" }
            };
        }
        public string ImageBaseURL { get; set; }
        
        public string SpreadUrl { get; set; }
        public string LeadProduct { get; set; }
        public string LeadProductWithDash { get; set; }
        public bool IsStyleWith { get; set; }
        public string SearchTarget { get; set; }
        private List<string> imageUrls;
        public List<string> ImageUrls
        {
            get => imageUrls;
            // RaiseAndUpdate from the base class stores the value for the binding;
            // FetchImagesForItemCode and UpdateTitleAndImages sometimes write the imageUrls field
            // directly and then assign ZoomImageUrls here.
            set => RaiseAndUpdate(ref imageUrls, value);
        }
        public List<string> ZoomImageUrls { get; set; }
        public List<string> ZoomImageThumbNails { get; set; }
        private ReviewResponse reviewResponse;
        public ReviewResponse ReviewResponse
        {
            get => reviewResponse;
            set => RaiseAndUpdate(ref reviewResponse, value);
        }
        public Task<ReviewResponse> ReviewResponseTask { get; set; }
        public string ProductId { get; set; }
        public string SortBy { get; set; }
        public float MonetateBannerRatio { get; set; }
        public int PageNumber { get; set; }
        private List<Style> styles;
        public List<Style> Styles
        {
            get => styles;
            set => RaiseAndUpdate(ref styles, value);
        }
        private MonetateBannerContentData bannerContent;
        public MonetateBannerContentData BannerContent
        {
            get => bannerContent;
            // A new value is stored only when its image URL differs from the current one, so
            // repeat assignments with the same URL are ignored.
            set
            {
                if (value?.imageURL != bannerContent?.imageURL)
                {
                    bannerContent = value;
                    RaiseAndUpdate(ref bannerContent, value);
                }
            }
        }
        private Content content;
        public Content Content
        {
            get => content;
            set
            {
                // A response with RequestFailed set never replaces the current content, while null
                // is accepted because null?.RequestFailed is not true.
                if (value?.RequestFailed != true)
                {
                    RaiseAndUpdate(ref content, value);
                }
            }
        }
        private ClearanceItemInfoItem clearanceItemInfoItem;
        public ClearanceItemInfoItem ClearanceItemInfoItem
        {
            get => clearanceItemInfoItem;
            set
            {
                clearanceItemInfoItem = value;
                // A non-null clearance item marks content as processed by writing the backing
                // field directly, bypassing the ContentProcessed setter.
                if(clearanceItemInfoItem != null)
                {
                    contentProcessed = true;
                }
            }
        }

        public string OriginalLeadProduct { get; set; }
        public bool InitialLeadSet { get; set; }
        public Style CurrentSelectedStyle { get; set; }
        public SourceContextType Source { get; set; }

        private bool showReviewsHeader;
        public bool ShowReviewsHeader
        {
            get => showReviewsHeader;
            private set => RaiseAndUpdate(ref showReviewsHeader, value);
        }

        /// <summary>
        /// The description header is shown only for clearance items.
        /// </summary>
        public bool ShowDescriptionHeader => ClearanceItemInfoItem != null;

        private bool hideBrowseCollections;
        public bool HideBrowseCollections
        {
            get => hideBrowseCollections;
            private set => RaiseAndUpdate(ref hideBrowseCollections, value);
        }

        private string description;
        public string Description
        {
            get => description;
            set => RaiseAndUpdate(ref description, value);
        }

        public bool ImageIsNotValid { get; set; }

        /// <summary>
        /// Static cache shared by all instances: the 50 by 50 SVG is created on first access and
        /// reused afterwards, as are the other two icons below.
        /// </summary>
        private static IImage favouritesActive;
        public IImage FavouritesActive
        {
            get
            {
                if (favouritesActive == null)
                {
                    favouritesActive = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("FavouriteFullBlack", 50, 50);
                }
                return favouritesActive;
            }
        }
        private static IImage favouritesInActive;
        public IImage FavouritesInActive
        {
            get
            {
                if (favouritesInActive == null)
                {
                    favouritesInActive = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("FavouriteOutlineBlack", 50, 50);
                }
                return favouritesInActive;
            }
        }
        private static IImage rightChevron;
        public IImage RightChevron
        {
            get
            {
                if (rightChevron == null)
                {
                    rightChevron = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("chevron-right-icon", 50, 50);
                }
                return rightChevron;
            }
        }

        private bool noContentFound;
        public bool NoContentFound
        {
            get => noContentFound;
            set => RaiseAndUpdate(ref noContentFound, value);
        }
        public string PageReference { get; set; }
        public List<SetItem> SetItems { get; set; }
        public string ItemNumber { get; set; }
        public string SelectedColor { get; set; }
        public bool IsFavourite { get; set; }
        public bool FavouritingActive { get; set; }
        public Func<string, string, string, bool> FavFunction { get; set; }
        public string SpreadImageUrl { get; set; }
        public Favourite FavouriteDetails { get; set; }

        /// <summary>
        /// Computed on every read from the first department, collection, story and spread of
        /// Content, so it changes whenever Content is replaced and is null when any level is
        /// missing.
        /// </summary>
        public Spread Spread
        {
            get
            {
                return Content?.Departments?.FirstOrDefault()?.Collections?.FirstOrDefault()?.Stories?.FirstOrDefault()?.Spreads?.FirstOrDefault();
            }
        }
        private string productName;
        public string ProductName
        {
            get => productName;
            set => RaiseAndUpdate(ref productName, value);
        }
        private string brandLabel;
        public string BrandLabel
        {
            get => brandLabel;
            set => RaiseAndUpdate(ref brandLabel, value);
        }
        private List<ProductCellObject> productData;
        public List<ProductCellObject> ProductData
        {
            get => productData;
            set => RaiseAndUpdate(ref productData, value);
        }
        private string collectionImageUrl;
        public string CollectionImageUrl
        {
            get => collectionImageUrl;
            set => RaiseAndUpdate(ref collectionImageUrl, value);
        }

        private bool hideStyleWith;
        public bool ShowStyleWith
        {
            get => this.hideStyleWith;
            set => RaiseAndUpdate(ref hideStyleWith, value);
        }

        private bool contentProcessed;

        public bool ContentProcessed
        {
            get => contentProcessed;
            set => RaiseAndUpdate(ref contentProcessed, value);
        }


        public bool InitRequired { get; set; } = true;

        // List of streams from intel recs
        private List<IRecommendedItem> intelRecsItems;
        public List<IRecommendedItem> IntelRecsItems
        {
            get => intelRecsItems;
            set => RaiseAndUpdate(ref intelRecsItems, value);
        }

        /// <summary>
        /// On tablets the height is the screen width times the ratio minus 0.16 in landscape or
        /// minus 0.08 in portrait, and 0 while no ratio is known. For example, width 768 with ratio
        /// 0.5 in portrait gives 768 × 0.42 = 322.56. On phones it is width times ratio, for
        /// example 375 × 0.4 = 150.
        /// </summary>
        public float MonetateBannerHeight
        {
            get
            {
                if (DeviceDetail.Current.Device.IsTabletDevice)
                {
                    if (MonetateBannerRatio != 0)
                    {
                        return IsLandscape ? (float)(DeviceDetail.Current.Device.Screen.BoundsWidth * (MonetateBannerRatio - 0.16)) : (float)(DeviceDetail.Current.Device.Screen.BoundsWidth * (MonetateBannerRatio - 0.08));
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return DeviceDetail.Current.Device.Screen.BoundsWidth * MonetateBannerRatio;
                }
                
            }
        }

        public bool IsLandscape { get; set; }

        /// <summary>
        /// These expand-state flags are static, so their values carry across all product pages in
        /// the process.
        /// </summary>
        public static bool? SpreadExpanded { get; set; } = null;
        public static bool? IntellegentRecommendationsExpanded { get; set; } = null;
        public static bool StyleWithExpanded { get; set; } = false;
        /// <summary>
        /// Holds "True" or "False" as text when personalisation data was checked, and null
        /// otherwise.
        /// </summary>
        private string isCustomisedItem;
        public string IsCustomisedItem
        {
            get => isCustomisedItem;
            set => RaiseAndUpdate(ref isCustomisedItem, value);
        }
    }
}
