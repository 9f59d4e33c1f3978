/*
 * Builds and fills one tile of the search results grid, reusing the same child views for each
 * result it shows. The constructor creates the image, swatch group, three detail containers and
 * the shared text, price, rating and favourites views once. LoadItem then sets the tile's margins
 * for the grid layout, finds the item for a flat position, clears the detail containers and moves
 * the shared views into one of four layouts: sale-clearance, set items, shop-by-colour or
 * standard. Picking a swatch through SetSwatchIndicator swaps the shown details to a colour
 * variant, and taps are passed to the SearchViewModel. searchItem, selectedSearchItem and
 * selectedItemPosition hold the state between these calls, so LoadItem must run before
 * SetSwatchIndicator, SelectItem or a favourites tap.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Graphics.Drawables;
using NGraphics;
using Android.Graphics;
using AndroidX.Core.Content;
using System.Linq;
using TelmeZo.ViewModels;
using TelmeZo.Helpers;
using TelmeZo.Extensions;
using Android.OS;
using AndroidX.Core.Widget;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Models;
using Android.Graphics.Drawables.Shapes;
using Android.Animation;
using Java.Util;
using TelmeZo.Models;
using AndroidX.RecyclerView.Widget;
using static TelmeZo.Helpers.Numerics;
using static TelmeZo.Enumerations.SearchTypeExtensions;
using TotalPlatformCommon.Shared.Helpers;
using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// A vertical LinearLayout: optional shop-by-colour text rows, then the image, the swatches and
    /// the three detail containers, stacked in the order Initialize adds them.
    /// </summary>
    public class SearchResultView : LinearLayout
    {
        /// <summary>
        /// Kept for building views and resolving colours and fonts after construction, for example
        /// the set-item rows made in ConfigureItemAsSuit.
        /// </summary>
        Context context;

        TextView SBCTitleTV;

        TextView SBCPriceRangeTV;

        TextView SBCColorsSizesDetailTV;

        SearchViewModel searchViewModel;

        SearchItem searchItem;

        SearchResultImageView itemImageView;

        SearchResultSwatchGroup itemSwatches;

        RelativeLayout itemDetailsLayout;

        RelativeLayout suitDetailsLayout;

        RelativeLayout saleClearanceDetailsLayout;

        TextViewWithCustomFont itemTitle;

        TextViewWithCustomFont itemPrice;
        TextViewWithCustomFont originalPrice;

        TextViewWithCustomFont nowPrice;

        ImageView itemRating;

        View separatorLine;

        /// <summary>
        /// 0 means the main item; a value n above 0 means searchItem.Colours[n - 1]. LoadItem
        /// resets it to 0 and UpdateResultDetails sets it from the swatch position.
        /// </summary>
        int selectedItemPosition;

        /// <summary>
        /// Layout for the struck-through "Was" price under the title. It is created on first read
        /// and then reused, so itemTitle must already have its Id, which Initialize assigns.
        /// </summary>
        RelativeLayout.LayoutParams wasPriceLayoutParams;

        /// <summary>
        /// Lazily builds the discount layout for originalPrice: wrap content, 2 dip end margin,
        /// placed below itemTitle.
        /// </summary>
        public RelativeLayout.LayoutParams WasPriceLayoutParams
        {
            get
            {
                if (wasPriceLayoutParams == null)
                {
                    wasPriceLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                    wasPriceLayoutParams.SetMargins(0, 0, pixelDIPConverter.GetPixelFromDips(2), 0);
                    wasPriceLayoutParams.AddRule(LayoutRules.Below, itemTitle.Id);
                }
                return wasPriceLayoutParams;
            }
        }

        /// <summary>
        /// Cached layout for a non-discounted price: below the title with a 4 dip bottom margin.
        /// </summary>
        RelativeLayout.LayoutParams standardItemPriceLayoutParams;

        /// <summary>
        /// Read by SetItemPriceText when the item is not discounted, which puts itemPrice straight
        /// under the title.
        /// </summary>
        public RelativeLayout.LayoutParams StdItemPriceLayoutParams
        {
            get
            {
                if (standardItemPriceLayoutParams == null)
                {
                    standardItemPriceLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                    standardItemPriceLayoutParams.SetMargins(0, 0, pixelDIPConverter.GetPixelFromDips(2), pixelDIPConverter.GetPixelFromDips(4));
                    standardItemPriceLayoutParams.AddRule(LayoutRules.Below, itemTitle.Id);
                }
                return standardItemPriceLayoutParams;
            }
        }

        /// <summary>
        /// Separate from the local of the same name in Initialize. That local never fills this
        /// field, so the field stays null until ItemPriceLayoutParams is first read.
        /// </summary>
        RelativeLayout.LayoutParams itemPriceLayoutParams;

        /// <summary>
        /// Discount layout for itemPrice, placed below originalPrice so the order is title, was
        /// price, now price. Its first read also assigns the params to itemPrice as a side effect.
        /// </summary>
        public RelativeLayout.LayoutParams ItemPriceLayoutParams
        {
            get
            {
                if (itemPriceLayoutParams == null)
                {
                    itemPriceLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                    itemPriceLayoutParams.SetMargins(0, pixelDIPConverter.GetPixelFromDips(0), pixelDIPConverter.GetPixelFromDips(2), pixelDIPConverter.GetPixelFromDips(2));
                    itemPriceLayoutParams.AddRule(LayoutRules.Below, originalPrice.Id);
                    itemPrice.LayoutParameters = itemPriceLayoutParams;
                }
                return itemPriceLayoutParams;
            }
        }

        /// <summary>
        /// The colour variant picked through a swatch. It is null after LoadItem until
        /// UpdateResultDetails runs, and readers fall back to searchItem while it is null.
        /// </summary>
        SearchItem selectedSearchItem;

        #region Favourites
        /// <summary>
        /// Read again on every access, so a change to the session's feature flags shows on the next
        /// read.
        /// </summary>
        private bool favouritesEnabled { get { return ClientSession.Current.FeatureEnabled("Favourites"); } }

        /// <summary>
        /// The accessibility strings are translated once per view instance, when the field
        /// initialisers run.
        /// </summary>
        readonly string oneOtherColorAvailableAccessibilityLabel = "1 other colour available".Translate();
        readonly string otherColorsAvailableAccessibilityLabelFormat = "{0} other colours available".Translate();
        readonly string isFavouriteAccessibilityLabel = "Is favourite".Translate();
        readonly string isNotFavouriteAccessibilityLabel = "Is not favourite".Translate();
        readonly string removeFromFavouritesAccessibilityLabel = "Remove from favourites".Translate();
        readonly string addToFavouritesAccessibilityLabel = "Add to favourites".Translate();
        readonly string specialEventAceessibilityLabel = "".Translate();

        /// <summary>
        /// The favourites icon and a button laid over it. Both are added to itemImageView in
        /// ConfigureStandardItem, and only the button takes taps.
        /// </summary>
        Android.Widget.ImageView FavouritesImageView;
        Android.Widget.Button FavouritesButtonOverlay;

        #endregion

        /// <summary>
        /// Converts dip values to pixels. Nearly every margin and size below goes through it,
        /// except the favourites margins and padding, which are raw pixels.
        /// </summary>
        readonly IPixelDIPConverterProvider pixelDIPConverter;

        private IAnalyticsService _analytics;

        /// <summary>
        /// Used when the Android runtime rebuilds the managed wrapper around an existing Java
        /// object. Initialize does not run here, so the child views and the resolved services stay
        /// null.
        /// </summary>
        protected SearchResultView(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Switches the tile to shop-by-colour mode. It must be set before Initialize runs because
        /// Initialize reads it.
        /// </summary>
        public bool isSBC = false;

        /// <summary>
        /// Resolves the services first, because Initialize and the lazy layout properties use
        /// pixelDIPConverter right away.
        /// </summary>
        public SearchResultView(Context context, TelmeZo.Enumerations.Orientation imageOrientation, bool isSBC = false) : base(context)
        {
            pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();

            _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
            
            this.context = context;
            // This assignment comes before Initialize, which branches on isSBC to decide whether
            // to build the three extra text rows.
            this.isSBC = isSBC;
            Initialize(context, imageOrientation);
        }

        /// <summary>
        /// Creates every child view once and wires the click handlers. The three detail containers
        /// start Gone, and LoadItem later decides which one shows and what it holds.
        /// </summary>
        private void Initialize(Context context, TelmeZo.Enumerations.Orientation imageOrientation)
        {
            // Lets children such as the favourites overlay and the image draw outside their own
            // bounds without being cut off by this layout.
            SetClipChildren(false);

            Orientation = Android.Widget.Orientation.Vertical;

            if (isSBC)
            {
                // One LayoutParams instance is shared by all three shop-by-colour text rows. Each
                // row gets full width and the height given by the
                // ShopByColour_TitleItemLayoutHeight dimension.
                LinearLayout.LayoutParams sbcTextViewLayoutParams =
                    new LinearLayout.LayoutParams(LayoutParams.MatchParent,
                    (int)Resources.GetDimension(Resource.Dimension.ShopByColour_TitleItemLayoutHeight));

                var typeFaceProvider = IoCContainer.Current.Resolve<ITypefaceProvider>();
                var regularTypeFace = typeFaceProvider.RegularTypeface();
                var lightTypeFace = typeFaceProvider.LightTypeface();

                // GetDimension returns pixels, so the autosize calls below pass
                // ComplexUnitType.Px. The title may grow to the larger maximum, while the other
                // two rows use maxTextSize.
                int maxTextSizeSBCTitle = (int)Resources.GetDimension(Resource.Dimension.SBCLargeTextFontSize);
                int maxTextSize = (int)Resources.GetDimension(Resource.Dimension.SBCTextFontSize);
                int minTextSize = (int)Resources.GetDimension(Resource.Dimension.SBCSmallTextFontSize);

                // On API 26 and later the platform TextView supports autosize directly. Older
                // versions inflate a layout resource and configure it through TextViewCompat, with
                // the same range and a step of 1 px.
                if (Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.O)
                {
                    this.SBCTitleTV = new TextView(context);
                    this.SBCTitleTV.SetAutoSizeTextTypeUniformWithConfiguration(minTextSize, maxTextSizeSBCTitle, 1, (int)Android.Util.ComplexUnitType.Px);
                    this.SBCPriceRangeTV = new TextView(context);
                    this.SBCPriceRangeTV.SetAutoSizeTextTypeUniformWithConfiguration(minTextSize, maxTextSize, 1, (int)Android.Util.ComplexUnitType.Px);
                    this.SBCColorsSizesDetailTV = new TextView(context);
                    this.SBCColorsSizesDetailTV.SetAutoSizeTextTypeUniformWithConfiguration(minTextSize, maxTextSize, 1, (int)Android.Util.ComplexUnitType.Px);
                }
                else
                {
                    LayoutInflater infltr = LayoutInflater.FromContext(context);
                    SBCTitleTV = (TextView)infltr.Inflate(Resource.Layout.MyTextViewCompatAutoSize, null);
                    TextViewCompat.SetAutoSizeTextTypeUniformWithConfiguration(SBCTitleTV, minTextSize, maxTextSizeSBCTitle, 1, (int)Android.Util.ComplexUnitType.Px);
                    SBCPriceRangeTV = (TextView)infltr.Inflate(Resource.Layout.MyTextViewCompatAutoSize, null);
                    TextViewCompat.SetAutoSizeTextTypeUniformWithConfiguration(SBCPriceRangeTV, minTextSize, maxTextSize, 1, (int)Android.Util.ComplexUnitType.Px);
                    SBCColorsSizesDetailTV = (TextView)infltr.Inflate(Resource.Layout.MyTextViewCompatAutoSize, null);
                    TextViewCompat.SetAutoSizeTextTypeUniformWithConfiguration(SBCColorsSizesDetailTV, minTextSize, maxTextSize, 1, (int)Android.Util.ComplexUnitType.Px);
                }

                this.SBCTitleTV.SetTypeface(regularTypeFace, TypefaceStyle.Normal);
                this.SBCTitleTV.LayoutParameters = sbcTextViewLayoutParams;
                this.SBCTitleTV.SetTextColor(Android.Graphics.Color.Black);
                this.AddView(this.SBCTitleTV);

                this.SBCPriceRangeTV.SetTypeface(lightTypeFace, TypefaceStyle.Normal);
                this.SBCPriceRangeTV.LayoutParameters = sbcTextViewLayoutParams;
                this.SBCPriceRangeTV.SetTextColor(Android.Graphics.Color.Black);
                this.AddView(this.SBCPriceRangeTV);

                this.SBCColorsSizesDetailTV.SetTypeface(lightTypeFace, TypefaceStyle.Normal);
                this.SBCColorsSizesDetailTV.LayoutParameters = sbcTextViewLayoutParams;
                this.SBCColorsSizesDetailTV.SetTextColor(Android.Graphics.Color.Black);
                this.AddView(this.SBCColorsSizesDetailTV);
            }

            // The image view gets the tile's orientation and mode. The Id lets RelativeLayout
            // rules and lookups refer to it, and the Tag names it for lookups by tag.
            itemImageView = new SearchResultImageView(context, imageOrientation, isSBC);
            itemImageView.Id = Rand.Next();
            itemImageView.Tag = "ProductImage";

            itemImageView.SetClipChildren(false);
            itemImageView.SetClipToPadding(false);
            itemImageView.Focusable = true;

            this.AddView(itemImageView);

            // Swatches clip their children to their bounds, and also to the outline on API 21+,
            // where ClipToOutline is available.
            itemSwatches = new SearchResultSwatchGroup(context, isSBC);
            itemSwatches.Id = Rand.Next();
            itemSwatches.Tag = "Swatches";
            itemSwatches.SetClipChildren(true);
            itemSwatches.SetClipToPadding(true);

            if (Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Lollipop)
            {
                itemSwatches.ClipToOutline = true;
            }

            this.AddView(itemSwatches);

            // Detail container for standard and shop-by-colour items. It wraps its content height
            // and sits 6 dip below the swatches.
            itemDetailsLayout = new RelativeLayout(context);

            itemDetailsLayout.SetBackgroundResource(Resource.Color.white);
            RelativeLayout.LayoutParams itemDetailsLayoutParams =
                new RelativeLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            itemDetailsLayoutParams.TopMargin = pixelDIPConverter.GetPixelFromDips(6);
            itemDetailsLayout.LayoutParameters = itemDetailsLayoutParams;
            itemDetailsLayout.Visibility = ViewStates.Gone;

            this.AddView(itemDetailsLayout);

            // Detail container for set items, with a fixed height of 112 dip, so rows past that
            // height are cut off.
            suitDetailsLayout = new RelativeLayout(context);

            suitDetailsLayout.SetBackgroundResource(Resource.Color.white);
            RelativeLayout.LayoutParams suitDetailsLayoutParams =
                new RelativeLayout.LayoutParams(LayoutParams.MatchParent, pixelDIPConverter.GetPixelFromDips(112));
            suitDetailsLayoutParams.TopMargin = pixelDIPConverter.GetPixelFromDips(6);
            suitDetailsLayout.LayoutParameters = suitDetailsLayoutParams;
            suitDetailsLayout.Visibility = ViewStates.Gone;

            this.AddView(suitDetailsLayout);

            // Detail container for the sale-clearance layout, with a fixed height of 92 dip.
            // nowPrice aligns to its bottom edge.
            saleClearanceDetailsLayout = new RelativeLayout(context);

            saleClearanceDetailsLayout.SetBackgroundResource(Resource.Color.white);
            RelativeLayout.LayoutParams saleClearanceDetailsLayoutParams =
                new RelativeLayout.LayoutParams(LayoutParams.MatchParent, pixelDIPConverter.GetPixelFromDips(92));
            
            saleClearanceDetailsLayoutParams.TopMargin = pixelDIPConverter.GetPixelFromDips(6);
            saleClearanceDetailsLayout.LayoutParameters = saleClearanceDetailsLayoutParams;
            saleClearanceDetailsLayout.Visibility = ViewStates.Gone;

            this.AddView(saleClearanceDetailsLayout);

            #region ProductTitle
            // The title and price views are created once here and moved between the detail
            // containers on each LoadItem. LoadItem first removes all views from the containers,
            // because a view can have only one parent.
            itemTitle = new TextViewWithCustomFont(context);
            itemTitle.Id = Rand.Next();
            itemTitle.Tag = "ProductTitle";
            itemTitle.SetCustomFont("Fonts/AzoSans-Regular.otf");
            itemTitle.SetTextSize(ComplexUnitType.Dip, 14);
            itemTitle.SetTextColor(Android.Graphics.Color.ParseColor("#000000"));

            // The title height is fixed at 38 dip, so long names are cut to that height and the
            // rows below keep a stable position.
            RelativeLayout.LayoutParams itemTitleLayoutParams =
                new RelativeLayout.LayoutParams(LayoutParams.WrapContent, pixelDIPConverter.GetPixelFromDips(38));
            itemTitleLayoutParams.SetMargins(0,  pixelDIPConverter.GetPixelFromDips(4), 0, 0);
            itemTitle.LayoutParameters = itemTitleLayoutParams;

            itemTitle.TextAlignment = Android.Views.TextAlignment.ViewStart;

            itemTitle.Focusable = true;
            #endregion
            #region Price
            // itemPrice starts in the non-discount position below the title. SetItemPriceText
            // later swaps its layout params depending on whether the item is discounted.
            itemPrice = new TextViewWithCustomFont(context);
            itemPrice.Id = Rand.Next();
            itemPrice.Tag = "Price";
            itemPrice.SetTextSize(ComplexUnitType.Dip, 14);
            itemPrice.SetTextColor(Android.Graphics.Color.ParseColor("#000000"));

            RelativeLayout.LayoutParams itemPriceLayoutParams =
                new RelativeLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            itemPriceLayoutParams.AddRule(LayoutRules.AlignParentStart);
            itemPrice.SetCustomFont("Fonts/AzoSans-Medium.otf");
            itemPriceLayoutParams.AddRule(LayoutRules.Below, itemTitle.Id);
            itemPriceLayoutParams.SetMargins(0, 0, pixelDIPConverter.GetPixelFromDips(2), pixelDIPConverter.GetPixelFromDips(4));
            itemPrice.LayoutParameters = itemPriceLayoutParams;
            itemPrice.Focusable = true;

            // The "Was" price view. SetItemPriceText sets its text and strike-through, and
            // ConfigureStandardItem adds it only for discounted items.
            originalPrice = new TextViewWithCustomFont(context);
            originalPrice.Id = Rand.Next();
            originalPrice.Tag = "OriginalPrice";
            originalPrice.SetCustomFont("Fonts/AzoSans-Regular.otf");
            originalPrice.SetTextSize(ComplexUnitType.Dip, 12);
            originalPrice.SetTextColor(Android.Graphics.Color.ParseColor("#000000"));

            RelativeLayout.LayoutParams originalPriceLayoutParams =
                new RelativeLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            originalPriceLayoutParams.SetMargins(0, pixelDIPConverter.GetPixelFromDips(5), pixelDIPConverter.GetPixelFromDips(2), pixelDIPConverter.GetPixelFromDips(6));
            originalPriceLayoutParams.AddRule(LayoutRules.Below, itemTitle.Id);
            originalPrice.LayoutParameters = originalPriceLayoutParams;
            
            // The red "Now" price. Only the sale-clearance layout uses it, pinned to the bottom
            // start of that container.
            nowPrice = new TextViewWithCustomFont(context);
            nowPrice.Id = Rand.Next();
            nowPrice.Tag = "NowPrice";
            nowPrice.SetCustomFont("Fonts/AzoSans-Medium.otf");
            nowPrice.SetTextSize(ComplexUnitType.Dip, 14);
            nowPrice.SetTextColor(Android.Graphics.Color.ParseColor("#FB0317"));

            RelativeLayout.LayoutParams nowPriceLayoutParams =
                new RelativeLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            nowPriceLayoutParams.SetMargins(0, 0, pixelDIPConverter.GetPixelFromDips(2), pixelDIPConverter.GetPixelFromDips(10));
            nowPriceLayoutParams.AddRule(LayoutRules.AlignParentBottom);
            nowPriceLayoutParams.AddRule(LayoutRules.AlignParentStart);
            nowPrice.LayoutParameters = nowPriceLayoutParams;

            // The rating stars image. SetRatingImage fills it, and its ContentDescription becomes
            // part of the tile's accessibility label.
            itemRating = new ImageView(context)
            {
                Tag = "Rating",
                Id = Rand.Next()
            };
            itemRating.Focusable = true;

            FavouritesImageView = new Android.Widget.ImageView(context)
            {
                Tag = "Favourites",
                Id = Rand.Next()
            };           

            // A button drawn over the favourites icon to catch taps on it.
            // SetUpFavouriteTransparentButton sets its layout and handler.
            FavouritesButtonOverlay = new Android.Widget.Button(context)
            {
                Tag = "FavouritesButton",
                Id = Rand.Next()
            };

            // These setup calls need the Ids of itemPrice and the favourites views assigned above,
            // because the rating rule places it below itemPrice.
            SetupRatingsUIView();
            // A tap anywhere on the tile opens the item through SelectItem.
            this.Click += OnClick;

            SetupFavouritesUIView();
            SetUpFavouriteTransparentButton();
            #endregion
        }

        /// <summary>
        /// Fills the tile for flat adapter position searchPos. Steps: reset the selection, set
        /// margins for the column layout, find the item, empty the detail containers, then fill
        /// whichever layout applies. If no item exists at the position, the containers are left
        /// empty and no accessibility label is set.
        /// </summary>
        public void LoadItem(SearchViewModel searchViewModel, int searchPos)
        {
            this.searchViewModel = searchViewModel;
            // Clears any colour chosen for the item this tile showed before, so price and
            // favourites read the main item again.
            selectedSearchItem = null;
            selectedItemPosition = 0;

            // The params are FrameLayout type, so the parent that holds this tile is a
            // FrameLayout. The margins set below shift the tile inside that cell.
            FrameLayout.LayoutParams relativeLayoutParams = new FrameLayout.LayoutParams(
                ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            relativeLayoutParams.SetMargins(0, 0, 0, 0);

            var screenWidth = 0;
            // One column: the tile is inset by 21% of the screen width on the start side, and by
            // that amount less 10 dip on the end side. With a reported width of 1080, width is
            // (int)226.8 = 226.
            if (searchViewModel.ColumnLayout == TelmeZo.Enumerations.SearchResultsColumnLayout.OneColumn)
            {
                // The device width arrives as a string. If parsing fails, screenWidth stays 0, so
                // the start margin is 0 and the end margin is -10 dip.
                int.TryParse(TelmeZo.Infrastructure.DeviceDetail.Current.Device.Screen.Width, out screenWidth);
                var width = (int)(screenWidth * 0.21);
                relativeLayoutParams.SetMargins(width, 0, width - pixelDIPConverter.GetPixelFromDips(10), 0);
            }
            else if (searchViewModel.ColumnLayout == TelmeZo.Enumerations.SearchResultsColumnLayout.TwoColumn)
            {
                // Two columns with banners: even positions (left column) get 5 dip start and 10
                // dip end; odd positions get the reverse. Without banners, each column gets a -5
                // dip margin on its inner edge so the two tiles move toward each other.
                if (ClientSession.Current.FeatureIncluded("SearchBanners"))
                {
                    if (searchPos % 2 == 0)
                    {
                        relativeLayoutParams.SetMargins(pixelDIPConverter.GetPixelFromDips(5), 0, pixelDIPConverter.GetPixelFromDips(10), 0);
                    }
                    else
                    {
                        relativeLayoutParams.SetMargins(pixelDIPConverter.GetPixelFromDips(10), 0, pixelDIPConverter.GetPixelFromDips(5), 0);
                    }
                }
                else
                {
                    if (searchPos % 2 == 0)
                    {
                        relativeLayoutParams.SetMargins(0,0, pixelDIPConverter.GetPixelFromDips(-5), 0);
                    }
                    else
                    {
                        relativeLayoutParams.SetMargins(pixelDIPConverter.GetPixelFromDips(-5),0, 0, 0);
                    }
                }
            }
            else
            {
                // Any other column layout is treated as three columns, keyed by searchPos % 3.
                // With banners: 0 gives 5/10 dip, 2 gives 5/5 dip and 1 gives 10/5 dip
                // (start/end). Without banners, the same positions get -5 dip on the start, on
                // both sides, or on the end.
                if (ClientSession.Current.FeatureIncluded("SearchBanners"))
                {
                    if (searchPos % 3 == 0)
                    {
                        relativeLayoutParams.SetMargins(pixelDIPConverter.GetPixelFromDips(5), 0, pixelDIPConverter.GetPixelFromDips(10), 0);
                    }
                    else if (searchPos % 3 == 2)
                    {
                        relativeLayoutParams.SetMargins(pixelDIPConverter.GetPixelFromDips(5), 0, pixelDIPConverter.GetPixelFromDips(5), 0);
                    }
                    else
                    {
                        relativeLayoutParams.SetMargins(pixelDIPConverter.GetPixelFromDips(10), 0, pixelDIPConverter.GetPixelFromDips(5), 0);
                    }
                }
                else
                {
                    if (searchPos % 3 == 0)
                    {
                        relativeLayoutParams.SetMargins(pixelDIPConverter.GetPixelFromDips(-5), 0, 0, 0);
                    }
                    else if (searchPos % 3 == 2)
                    {
                        relativeLayoutParams.SetMargins(pixelDIPConverter.GetPixelFromDips(-5), 0, pixelDIPConverter.GetPixelFromDips(-5), 0);
                    }
                    else
                    {
                        relativeLayoutParams.SetMargins(0, 0, pixelDIPConverter.GetPixelFromDips(-5), 0);
                    }
                }
            }

            this.LayoutParameters = relativeLayoutParams;

            int page = 0;
            int position = 0;

            // The flat adapter position is split into a page of results and an index within that
            // page. The page size comes from the Search_SpanSize resource. For example, with a
            // span of 24, position 50 gives page 2 and index 2. In shop-by-colour mode every tile
            // reads the fixed SBCSearchPos page, as SearchResultImageView does.
            page = isSBC ? this.Resources.GetInteger(Resource.Integer.SBCSearchPos) : (int)Math.Floor(((double)searchPos /
               (double)this.Resources.GetInteger(Resource.Integer.Search_SpanSize)));

            // The index within the page always subtracts whole pages of Search_SpanSize, including
            // in shop-by-colour mode, where the page is fixed.
            position = searchPos - (page * this.Resources.GetInteger(Resource.Integer.Search_SpanSize));

            // A missing page, a null items list or an out-of-range index, negative included, all
            // give null here. In that case the block below is skipped.
            searchItem = searchViewModel.SearchResults.ElementAtOrDefault(page)?.items?.ElementAtOrDefault(position);

            // Empties all three containers so the shared views can be re-added to the chosen one.
            // Set-item rows made for the previous item are dropped here.
            itemDetailsLayout.RemoveAllViews();
            suitDetailsLayout.RemoveAllViews();
            saleClearanceDetailsLayout.RemoveAllViews();

            if (searchItem != null)
            {
                // Runs on searchItem before any of its fields are read for display, so the
                // favourite state read later by the icon and the accessibility label comes after
                // this update.
                IoCContainer.Current.Resolve<FavouritesDataContext>().UpdateItemsFavouritePropertyForPLP(searchItem);
                itemTitle.Text = searchItem.Name;

                // Position 0 prices the main item. selectedSearchItem was just cleared, so the
                // shop-by-colour branch also reads searchItem.
                SetItemPriceText(0);

                SetRatingImage(searchItem?.Ratings?.AverageOverallRating);
                // The callback is set and the old swatches cleared before the image view loads.
                // That way, when the image view calls it, the swatch group loads swatches for this
                // position into an empty group.
                itemImageView.loadSwatchCallback = () => itemSwatches.LoadSwatches(searchViewModel, searchPos);
                itemSwatches.ClearSwatches();
                itemImageView.LoadItem(searchViewModel, searchPos);

                // The order of checks decides which layout wins. A sale-clearance search in the
                // "gb" country always uses the sale layout, even for suits or shop-by-colour
                // tiles. Set items come welvalin, and the standard layout is the fallback.
                if (searchViewModel.SearchType.IsSaleClearance() && ClientSession.Current.Country.CountryCode == "gb")
                {
                    ConfigureItemAsSaleClearance();
                }
                else if (searchItem?.SetItems?.Count > 0)
                {
                    ConfigureItemAsSuit();
                }
                else if (isSBC)
                {
                    ConfigureItemAsSBC();
                }
                else
                {
                    ConfigureStandardItem(searchItem.IsDiscount);
                    SetFavouritesImageIcon(searchItem);
                }
            }


            SetupAccessibility();
        }

        /// <summary>
        /// Makes the tile read as one accessibility element. Its description joins the title, the
        /// price, the rating, the favourite state and the number of other colours with ", ". For
        /// example, 3 colours adds "3 other colours available".
        /// </summary>
        private void SetupAccessibility()
        {
            if (searchItem == null)
            {
                return;
            }

            // The details container hides itself and its children from accessibility, and the
            // image is excluded too, so the combined tile description is not read twice. The
            // favourites icon stays separately reachable.
            ImportantForAccessibility = Android.Views.ImportantForAccessibility.Yes;
            itemDetailsLayout.ImportantForAccessibility = Android.Views.ImportantForAccessibility.NoHideDescendants;
            itemImageView.ImportantForAccessibility = Android.Views.ImportantForAccessibility.No;
            FavouritesImageView.ImportantForAccessibility = Android.Views.ImportantForAccessibility.Yes;

            // itemPrice.Text is read after SetItemPriceText has run for position 0, so it holds
            // the main item's price.
            var labels = new List<string>
            {
                itemTitle.Text,
                itemPrice.Text,
                itemRating.ContentDescription,
                searchItem.IsFavourite ? isFavouriteAccessibilityLabel : isNotFavouriteAccessibilityLabel
            };

            // A null Colours list counts as 0 and adds no colour label. A count of exactly 1 uses
            // the singular string.
            var colorsCount = searchItem.Colours?.Count ?? 0;
            if (colorsCount == 1)
            {
                labels.Add(oneOtherColorAvailableAccessibilityLabel);
            }
            else if (colorsCount > 1)
            {
                labels.Add(string.Format(otherColorsAvailableAccessibilityLabelFormat, searchItem.Colours.Count));
            }

            if (searchItem.IsDiscount && !ClientSession.Current.AppConfig.IsInternational)
            {
                labels.Add(specialEventAceessibilityLabel);
            }

            // ContentDescription is rebuilt from scratch on every LoadItem that finds an item.
            ContentDescription = string.Join(", ", labels);
        }

        /// <summary>
        /// Sets up the view to show skeleton loading screens
        /// </summary>
        public void ConfigureForSkeleton()
        {
            // Hides the details, swatches and set-items views while a placeholder is shown. The
            // sale-clearance container's visibility is not changed here.
            itemDetailsLayout.Visibility = ViewStates.Gone;
            itemSwatches.Visibility = ViewStates.Gone;
            suitDetailsLayout.Visibility = ViewStates.Gone;
        }
        
        /// <summary>
        /// Adds the rating, title and price to the details container. The was-price is added only
        /// for discounted items. The rating is then removed for discounted items that are not
        /// special-event items, so it shows only on full-price or special-event tiles.
        /// </summary>
        private void ConfigureStandardItem(bool isDiscount)
        {
            itemDetailsLayout.AddView(itemRating);
            itemDetailsLayout.AddView(itemTitle);
            itemDetailsLayout.AddView(itemPrice);
            if (isDiscount)
            {
                itemDetailsLayout.AddView(originalPrice);
            }

            if (isDiscount && !searchViewModel.IsSpecialEventItem(searchItem))
            {
                itemDetailsLayout.RemoveView(itemRating);
            }

            // The favourites views live on the image view and are not removed by LoadItem. These
            // checks add them only once, even though the tile is reloaded many times.
            if (itemImageView.IndexOfChild(FavouritesImageView) < 0)
            {
                itemImageView.AddView(FavouritesImageView);
            }
            if (itemImageView.IndexOfChild(FavouritesButtonOverlay) < 0)
            {
                itemImageView.AddView(FavouritesButtonOverlay);
            }

            // Only one of the three detail containers is visible at a time. Each Configure method
            // sets all three.
            itemDetailsLayout.Visibility = ViewStates.Visible;
            suitDetailsLayout.Visibility = ViewStates.Gone;
            saleClearanceDetailsLayout.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Builds the sale-clearance layout: title, then an "Original" and a "Now" price when price
        /// history exists, or a single "Special Offer" price or range when it does not. Swatches
        /// are hidden in this layout.
        /// </summary>
        private void ConfigureItemAsSaleClearance()
        {
            saleClearanceDetailsLayout.AddView(itemTitle);
            if (searchItem?.History != null)
            {
                // The original price is the earliest entry in the price history by date. If there
                // is none, it is the first option's OriginalPrice, and otherwise empty. Each Date
                // goes through Convert.ToDateTime, which throws on a string it cannot parse.
                string originalPriceText = searchItem.History.PriceHistory?.OrderBy(ph => Convert.ToDateTime(ph.Date)).
                                            FirstOrDefault()?.Price ??
                                            searchItem?.ItemOptions?.FirstOrDefault()?.OriginalPrice ??
                                            string.Empty;
                
                // The now price prefers the first option's current Price and falls back to the
                // latest entry in the price history.
                string nowPriceText = searchItem?.ItemOptions?.FirstOrDefault()?.Price ??
                                        searchItem.History.PriceHistory.OrderBy(ph => Convert.ToDateTime(ph.Date)).
                                        LastOrDefault()?.Price ?? string.Empty;

                // Puts the currency symbol after the dash in a range. With symbol "$", "10.00 -
                // 20.00" becomes "10.00 - $20.00", and the prefix added below gives "$10.00 -
                // $20.00".
                originalPriceText = originalPriceText.Replace(" - ", " - " + ClientSession.Current?.ContentConfig?.Currency?.Symbol);
                nowPriceText = nowPriceText.Replace(" - ", " - " + ClientSession.Current?.ContentConfig?.Currency?.Symbol);

                originalPrice.Text = "Original".Translate() + " " + ClientSession.Current?.ContentConfig?.Currency?.Symbol + originalPriceText;
                nowPrice.Text = "Now".Translate() + " " + ClientSession.Current?.ContentConfig?.Currency?.Symbol + nowPriceText;

                saleClearanceDetailsLayout.AddView(originalPrice);
                saleClearanceDetailsLayout.AddView(nowPrice);
            }
            else
            {
                // This item has no price history
                var minPrice = searchItem?.ItemOptions?.OrderBy(x => x.Price, new NumericStringComparer()).
                           FirstOrDefault()?.Price ?? "0";
                
                // Without history, the lowest and highest option prices are taken using
                // NumericStringComparer. If there are no options, both become "0" and the text
                // shows a single price of 0.
                var maxPrice = searchItem?.ItemOptions?.OrderByDescending(x => x.Price, new NumericStringComparer())
                           .FirstOrDefault()?.Price ?? "0";
                
                // Equal ends, such as a single option, show one price. Otherwise the text shows a
                // min - max range with the symbol on each end.
                if (minPrice == maxPrice)
                {
                    nowPrice.Text = "Special Offer".Translate() + " " + ClientSession.Current?.ContentConfig?.Currency?.Symbol + minPrice;
                }
                else
                {
                    nowPrice.Text = "Special Offer".Translate() + " " + ClientSession.Current?.ContentConfig?.Currency?.Symbol + minPrice
                                    + " - " + ClientSession.Current?.ContentConfig?.Currency?.Symbol + maxPrice;
                }

                saleClearanceDetailsLayout.AddView(nowPrice);
            }
            
            itemSwatches.Visibility = ViewStates.Gone;
            itemDetailsLayout.Visibility = ViewStates.Gone;
            suitDetailsLayout.Visibility = ViewStates.Gone;
            saleClearanceDetailsLayout.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Shows the title followed by one row per set item with a non-blank price: the name
        /// aligned to the start and the price aligned to the end. Each row is placed below the name
        /// of the row before it.
        /// </summary>
        private void ConfigureItemAsSuit()
        {
            suitDetailsLayout.AddView(itemTitle);

            // 0 means no row has been added yet, so the first row is placed below the title. Items
            // with a blank price are skipped and do not advance the chain. For example, with items
            // A, B (blank) and C, row C sits below A.
            int itemPrevId = 0;
            foreach(var item in searchItem.SetItems) {
                if(!string.IsNullOrWhiteSpace(item.Price))
                {
                    var setItemName = new TextViewWithCustomFont(context);
                    setItemName.Tag = "SuitItemName";
                    setItemName.SetCustomFont("Fonts/AzoSans-Regular.otf");
                    setItemName.SetTextSize(ComplexUnitType.Dip, 12);
                    setItemName.SetTextColor(Android.Graphics.Color.ParseColor("#000000"));

                    RelativeLayout.LayoutParams setItemNameLayoutParams =
                        new RelativeLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
                    setItemNameLayoutParams.SetMargins(0, pixelDIPConverter.GetPixelFromDips(2), pixelDIPConverter.GetPixelFromDips(2), 0);
                    setItemNameLayoutParams.AddRule(LayoutRules.AlignParentStart);

                    if(itemPrevId > 0) {
                        setItemNameLayoutParams.AddRule(LayoutRules.Below, itemPrevId);
                    } else {
                        setItemNameLayoutParams.AddRule(LayoutRules.Below, itemTitle.Id);
                    }

                    setItemName.LayoutParameters = setItemNameLayoutParams;
                    setItemName.Text = item.Name;

                    var setItemPrice = new TextViewWithCustomFont(context);
                    setItemPrice.Tag = "SuitItemPrice";

                    setItemPrice.SetCustomFont("Fonts/AzoSans-Bold.otf");
                    setItemPrice.SetTextSize(ComplexUnitType.Dip, 12);
                    setItemPrice.SetTextColor(Android.Graphics.Color.ParseColor("#000000"));
                    
                    RelativeLayout.LayoutParams setItemPriceLayoutParams =
                        new RelativeLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
                    setItemPriceLayoutParams.SetMargins(0, pixelDIPConverter.GetPixelFromDips(2), pixelDIPConverter.GetPixelFromDips(2), 0);
                    setItemPriceLayoutParams.AddRule(LayoutRules.AlignParentEnd);
                    if(itemPrevId > 0) {
                        setItemPriceLayoutParams.AddRule(LayoutRules.Below, itemPrevId);
                    } else {
                        setItemPriceLayoutParams.AddRule(LayoutRules.Below, itemTitle.Id);
                    }
                    setItemPrice.LayoutParameters = setItemPriceLayoutParams;
                    // A null currency symbol concatenates as an empty string, leaving only the
                    // item price.
                    setItemPrice.Text = ClientSession.Current?.ContentConfig?.Currency?.Symbol + item.Price;


                    // IDs are assigned just before itemPrevId is read. The welvalin row's Below rule
                    // depends on this name view having a positive ID.
                    setItemName.Id = Rand.Next();
                    setItemPrice.Id = Rand.Next();
                    itemPrevId = setItemName.Id;

                    // These row views are created fresh on each call. They are discarded when
                    // LoadItem next clears suitDetailsLayout.
                    suitDetailsLayout.AddView(setItemName);
                    suitDetailsLayout.AddView(setItemPrice);           
                }
            }


            itemDetailsLayout.Visibility = ViewStates.Gone;
            suitDetailsLayout.Visibility = ViewStates.Visible;
            saleClearanceDetailsLayout.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// The shop-by-colour tile uses the standard details container and the three text rows
        /// built in Initialize. A null currency config makes the formatted price null, so that row
        /// reads just "From ".
        /// </summary>
        private void ConfigureItemAsSBC() 
        {
            itemDetailsLayout.AddView(itemTitle);
            itemDetailsLayout.AddView(itemPrice);
            itemDetailsLayout.AddView(itemRating);

            itemDetailsLayout.Visibility = ViewStates.Visible;
            suitDetailsLayout.Visibility = ViewStates.Gone;
            saleClearanceDetailsLayout.Visibility = ViewStates.Gone;

            SBCTitleTV.Text = searchItem.ItemFit;
            // A missing price falls back to the string "N/A" before formatting.
            SBCPriceRangeTV.Text = "From " + ClientSession.Current?.ContentConfig?.Currency?.FormattedPrice(searchItem?.Price ?? "N/A");
            SBCColorsSizesDetailTV.Text = searchItem.Composition;
        }

        /// <summary>
        /// Switches the shown details to a colour variant. Position 0 is the main item, and n is
        /// Colours[n - 1], so position 2 shows Colours[1]. Positions above 0 need Colours to
        /// contain at least that many entries.
        /// </summary>
        void UpdateResultDetails(int position = 0)
        {
            selectedItemPosition = position;
            // selectedSearchItem is set before SetItemPriceText and the favourites refresh, which
            // both read it.
            selectedSearchItem = selectedItemPosition > 0 ? searchItem.Colours[selectedItemPosition - 1] : searchItem;
            
            itemTitle.Text = selectedSearchItem.Name;
            
            SetItemPriceText(position);
            
            SetFavouritesImageIcon(selectedSearchItem);

            // Logs the colour choice to analytics on every call, including when position 0 selects
            // the main item again.
            _analytics.SendEventToFirebase("PLP", "plp_colour_option", selectedSearchItem.Colour);
            
            SetRatingImage(selectedSearchItem?.Ratings?.AverageOverallRating);
        }

        /// <summary>
        /// Entry point when a swatch is chosen: moves the swatch indicator first, then refreshes
        /// the text, price, favourite and rating for that colour.
        /// </summary>
        public void SetSwatchIndicator(int position)
        {
            itemSwatches.SetIndicator(position, false);
            UpdateResultDetails(position);
        }

        /// <summary>
        /// Uses the same position mapping as UpdateResultDetails: 0 returns the main item, and n
        /// returns Colours[n - 1].
        /// </summary>
        public SearchItem GetSearchItem(int position)
        {
            if (position > 0)
                return searchItem.Colours[position - 1];
            else
                return searchItem;
        }

        /// <summary>
        /// Loads a star image named by appending the rating string to "Stars", then sets a "Rating"
        /// content description.
        /// </summary>
        private void SetRatingImage(string averageOverallRating)
        {
            if (!string.IsNullOrWhiteSpace(averageOverallRating))
            {
                var bmp = IoCContainer.Current.Resolve<ISvgProvider>().
                                    GetSvgImage("Stars" + averageOverallRating, 64) as BitmapImage;
                itemRating.SetImageBitmap(bmp?.Bitmap);
                itemRating.Visibility = ViewStates.Visible;
                itemRating.ContentDescription = "Rating".Translate() + " " + averageOverallRating;
            }
            else
            {
                // A blank rating makes the stars Invisible, not Gone, so the space stays reserved.
                itemRating.Visibility = ViewStates.Invisible;
            }
        }

        #region Favourites

        void OnClick(object sender, EventArgs e)
        {
            SelectItem();
        }

        /// <summary>
        /// Passes the main item together with the chosen colour position, so the view model can
        /// resolve the variant. Does nothing when the tile holds no item.
        /// </summary>
        public void SelectItem()
        {
            if (searchItem != null)
            {
                searchViewModel.SelectItem(searchItem, selectedItemPosition, false);
            }
        }

        /// <summary>
        /// The stars are 64 x 15 dip and sit below itemPrice at the start edge. RotationY comes
        /// from the RTL_Rotation integer resource.
        /// </summary>
        void SetupRatingsUIView()
        {
            RelativeLayout.LayoutParams itemRatingLayoutParams =
                new RelativeLayout.LayoutParams(pixelDIPConverter.GetPixelFromDips(64), pixelDIPConverter.GetPixelFromDips(15));
            itemRatingLayoutParams.AddRule(LayoutRules.Below, itemPrice.Id);
            itemRatingLayoutParams.AddRule(LayoutRules.AlignParentStart);
            itemRating.LayoutParameters = itemRatingLayoutParams;
            itemRating.RotationY = context.Resources.GetInteger(Resource.Integer.RTL_Rotation);
        }

        /// <summary>
        /// When favourites are enabled, the icon is placed at the bottom end of the image view with
        /// 8 px end and bottom margins. Otherwise it is hidden.
        /// </summary>
        void SetupFavouritesUIView()
        {
            if (favouritesEnabled)
            {
                RelativeLayout.LayoutParams favouritesImageLayoutParams =
                    new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                favouritesImageLayoutParams.SetMargins(0, 0, 8, 8);
                favouritesImageLayoutParams.AddRule(LayoutRules.AlignParentEnd);
                favouritesImageLayoutParams.AddRule(LayoutRules.AlignParentBottom);

                FavouritesImageView.LayoutParameters = favouritesImageLayoutParams;
            }
            else
            {
                FavouritesImageView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// The overlay button covers the same bottom end corner as the icon and is added after it,
        /// so it sits on top and takes the taps. Both get the same 5 px padding, so they line up.
        /// </summary>
        void SetUpFavouriteTransparentButton()
        {
            if (favouritesEnabled)
            {
                RelativeLayout.LayoutParams favouritesTransparentButtonLayoutParams =
                    new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                favouritesTransparentButtonLayoutParams.SetMargins(0, 0, 0, 0);
                FavouritesButtonOverlay.SetPadding(0, 0, 5, 5);
                FavouritesImageView.SetPadding(0, 0, 5, 5);
                favouritesTransparentButtonLayoutParams.AddRule(LayoutRules.AlignParentEnd);
                favouritesTransparentButtonLayoutParams.AddRule(LayoutRules.AlignParentBottom);

                FavouritesButtonOverlay.SetBackgroundResource(Resource.Color.white);
                FavouritesButtonOverlay.LayoutParameters = favouritesTransparentButtonLayoutParams;
                // Removing the handler before adding it keeps exactly one subscription if this
                // method runs again.
                FavouritesButtonOverlay.Click -= FavouritesIcon_Click;
                FavouritesButtonOverlay.Click += FavouritesIcon_Click;
            }
            else 
            {
                FavouritesButtonOverlay.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Toggles the favourite for the chosen colour if there is one, otherwise for the main
        /// item. It then redraws the icon from that item's updated state.
        /// </summary>
        private void FavouritesIcon_Click(Object sender, EventArgs e)
        {
            var item = selectedSearchItem ?? searchItem;
            searchViewModel.FavouriteTapped(item);
            SetFavouritesImageIcon(item);
        }

        /// <summary>
        /// Sets the filled or outline icon, the Tag and the overlay's accessibility text from the
        /// item's IsFavourite. Both favourites views are hidden when the main item's IsPersonalised
        /// is "Y", even if a colour variant is shown. Any exception here is caught, which leaves
        /// the icon and visibility as they were.
        /// </summary>
        private void SetFavouritesImageIcon(SearchItem favouritesItem)
        {
            if (!favouritesEnabled)
            {
                return;
            }

            try
            {
                string iconName;

                if (favouritesItem.IsFavourite)
                {
                    iconName = "FavouriteFullBlack";
                    FavouritesImageView.Tag = "IsFavourite";
                    FavouritesButtonOverlay.ContentDescription = removeFromFavouritesAccessibilityLabel;
                }
                else
                {
                    iconName = "FavouriteOutlineBlack";
                    FavouritesImageView.Tag = "IsNotFavourite";
                    FavouritesButtonOverlay.ContentDescription = addToFavouritesAccessibilityLabel;
                }

                FavouritesImageView.SetImageBitmap((IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage(
                        iconName, 36, 36) as BitmapImage).Bitmap);

                if (searchItem?.IsPersonalised != "Y")
                {                  
                    FavouritesButtonOverlay.Visibility = ViewStates.Visible;
                    FavouritesImageView.Visibility = ViewStates.Visible;
                }
                else
                {
                    FavouritesButtonOverlay.Visibility = ViewStates.Gone;
                    FavouritesImageView.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion
    
        /// <summary>
        /// Sets itemPrice, and for discounts originalPrice too, for the item at a swatch position.
        /// It also swaps itemPrice's layout params between the plain and the discount stack.
        /// </summary>
        private void SetItemPriceText(int position) 
        {
            var item = GetSearchItem(position);

            if (isSBC)
            {
                // In shop-by-colour mode the text uses the chosen colour's MinPrice, or the main
                // item's if no colour is chosen. A missing MinPrice is formatted as "N/A".
                var sItem = selectedSearchItem ?? searchItem;
                var sbcText = "From " + ClientSession.Current?.ContentConfig?.Currency?.FormattedPrice(sItem?.MinPrice ?? "N/A");
                this.itemPrice.Text = sbcText;
            }
            else
            {
                // Whether to show a discount depends on the item at this position. The discount
                // texts below read the main searchItem's Price and WasPrice.
                if (!item.IsDiscount)
                {
                    itemPrice.LayoutParameters = StdItemPriceLayoutParams;
                    itemPrice.SetTextColor(Android.Graphics.Color.ParseColor("#000000"));
                    // Clears any "Was" text left from a previous discounted item shown in this
                    // tile.
                    this.itemPrice.Text = ClientSession.Current.ContentConfig.Currency.FormattedPrice(item.Price, item.MinPrice, item.Price, false) ?? string.Empty;
                    this.originalPrice.Text = "";
                }
                else
                {
                    // With discount params, itemPrice goes below originalPrice and originalPrice
                    // goes below the title, so the was-price appears above the now-price.
                    itemPrice.LayoutParameters = ItemPriceLayoutParams;
                    originalPrice.LayoutParameters = WasPriceLayoutParams;
                    // Special-event items get a "Now" prefix, dark red text and a 14 dip
                    // was-price. Other discounts show the plain formatted price in red.
                    if (searchViewModel.IsSpecialEventItem(searchItem))
                    {
                        itemPrice.Text = PrefixHelper.AddToStartOfLabel("Now".Translate(), ClientSession.Current.ContentConfig.Currency.FormattedPrice(searchItem.Price));
                        itemPrice.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.darkRed)));
                        originalPrice.SetTextSize(ComplexUnitType.Dip, 14);
                    }
                    else
                    {
                        this.itemPrice.Text = ClientSession.Current.ContentConfig.Currency.FormattedPrice(searchItem?.Price);
                        itemPrice.SetTextColor(Android.Graphics.Color.Red);
                    }

                    this.originalPrice.Text = "Was".Translate() + " " + searchItem?.WasPrice;
                    // Assigning PaintFlags replaces the existing flags with strike-through only.
                    // The typeface is then set again from the font resource.
                    this.originalPrice.PaintFlags = Android.Graphics.PaintFlags.StrikeThruText;
                    this.originalPrice.SetTypeface(AndroidX.Core.Content.Resources.ResourcesCompat.GetFont(context, Resource.Font.azo_sans_regular), Android.Graphics.TypefaceStyle.Normal);
                }
            }
        }
    }
}
