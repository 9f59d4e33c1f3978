/*
 * Shows a search result's product images in a swipeable pager and draws badge overlays on top of
 * it. Initialize builds the pager once. Either LoadItem overload then finds the item, hands it to
 * the pager adapter, removes earlier badge views and asks DoImageOverlays to add the badges the
 * item's flags call for, each built and placed through LayoutOverlay. LoadItem does nothing unless
 * the view already sits inside a SearchResultView; that parent is cached so ImageSwiped can update
 * the swatch indicator and the discount overlay as pages change. OnMeasure sets the height from
 * the width, and right-to-left languages start on the last page and mirror swipe positions.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using NorviVio.Adapters.SearchResults;
using NorviVio.Platform.Controls;
using TelmeZo.Helpers;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Linq;
using System.Reactive.Concurrency;
using Plugin.CurrentActivity;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Helpers;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Enumerations;
using static Android.Widget.AbsListView;
using static AndroidX.ViewPager.Widget.ViewPager;
using Color = Android.Graphics.Color;
using ImageView = Android.Widget.ImageView;
using RelativeLayout = Android.Widget.RelativeLayout;
using Orientation = TelmeZo.Enumerations.Orientation;

namespace NorviVio.Platform.Controls;

public class SearchResultImageView : RelativeLayout
{
    /// <summary>
    /// Stored by Initialize and used later to create the overlay ImageViews and the position text
    /// view.
    /// </summary>
    private  Context context;
    private ResizableViewPager imagePager;
    private ImageView placeholderImageView;
    /// <summary>
    /// Badge views that are created lazily by LayoutOverlay and stay null until needed. Before they
    /// are redrawn, LoadItem removes them from the layout and sets them back to null.
    /// </summary>
    private ImageView petiteIconOverlayImage;
    private ImageView tallIconOverlayImage;
    private ImageView plusIconOverlayImage;
    private ImageView newInIconOverlayImage;
    private ImageView furtherReductionsOverlayImage;
    /// <summary>
    /// Holds the sale or special-event overlay. Unlike the other badges, ImageSwiped detaches and
    /// re-attaches it as the user moves between colourways.
    /// </summary>
    private ImageView dynamicOverlayImage;
    private TextViewWithCustomFont searchPositionOverlay;
    /// <summary>
    /// Set from Parent on every LoadItem. ImageSwiped reads it to update the swatch indicator and
    /// to look up the item for the current page.
    /// </summary>
    private SearchResultView parentSearchResultView;
    private Orientation imageOrientation;
    /// <summary>
    /// Passed to the pager adapter on every LoadItem. Set it before LoadItem is called, or the
    /// adapter receives whatever value it holds at that moment.
    /// </summary>
    public Action loadSwatchCallback;
    /// <summary>
    /// Changes three things: the height becomes half the width in OnMeasure, the view model lookup
    /// uses the fixed SBC page, and the value is passed on to the pager and the adapter.
    /// </summary>
    public bool isSBC;
    IPixelDIPConverterProvider pixelDIPConverter;

    /// <summary>
    /// Used by the Xamarin runtime to wrap an existing Java object. It skips Initialize, so the
    /// pager and the converter are not created here.
    /// </summary>
    protected SearchResultImageView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    /// <summary>
    /// Calling new SearchResultImageView(context) binds to this overload rather than the one with
    /// optional parameters, so the result is a square, non-SBC view.
    /// </summary>
    public SearchResultImageView(Context context) : base(context)
    {
        Initialize(context);
    }

    public SearchResultImageView(Context context, Orientation imageOrientation = Orientation.Square, bool isSBC = false) : base(context)
    {
        // Assigned before Initialize runs, because Initialize passes isSBC into the
        // ResizableViewPager constructor.
        this.isSBC = isSBC;
        Initialize(context, imageOrientation);
    }

    public SearchResultImageView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
        Initialize(context);
    }

    public SearchResultImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
    {
        Initialize(context);
    }

    void Initialize(Context context, Orientation imageOrientation = Orientation.Square)
    {
        // Resolved from the container once per view; LayoutOverlay and DoImageOverlays use it to
        // turn dips into pixels.
        pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
        this.context = context;
        this.imageOrientation = imageOrientation;
        SetBackgroundColor(Color.ParseColor("#F3F3F3"));

        //This is what displays the images
        imagePager = new ResizableViewPager(Context, imageOrientation, isSBC);
        imagePager.ImportantForAccessibility = ImportantForAccessibility.NoHideDescendants;
        // The random id is what the overlay layout rules refer to (AlignBottom and AlignLeft
        // against imagePager.Id), so the pager must have an id before any overlay is added.
        imagePager.Id = TelmeZo.Helpers.Numerics.Rand.Next();

        // Keeps one page on each side alive, so a swipe shows the welvalin image without reloading.
        imagePager.OffscreenPageLimit = 1;
        imagePager.Tag = "Colourways";
        imagePager.SetClipChildren(true);
        imagePager.SetClipToPadding(true);
        // ClipToOutline exists only from API 21. Older versions rely on the ClipBounds set in
        // OnMeasure.
        if ((int)Build.VERSION.SdkInt >= 21)
        {
            imagePager.ClipToOutline = true;
        }
        imagePager.LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
        imagePager.PageSelected += ImageSwiped;
        // Inserted at index 0 so the pager is drawn below every overlay added later with AddView.
        this.AddView(imagePager, 0);
    }

    /// <summary>
    /// Populates the search result image view with an item from the backup search
    /// </summary>
    /// <param name="searchItem"></param>
    public void LoadItem(SearchItem searchItem)
    {
        // This cast throws if the parent is some other ViewGroup; the null check only covers a
        // view that is not attached yet.
        parentSearchResultView = (SearchResultView) this.Parent;

        if (parentSearchResultView != null)
        {
            SearchResultImagePagerAdapter imagePagerAdapter;
            // The existing adapter is reused when there is one, so a recycled cell keeps its
            // adapter and just reloads it with the new item.
            if (imagePager?.Adapter != null)
            {
                imagePagerAdapter = (SearchResultImagePagerAdapter)imagePager.Adapter;
            }
            else
            {
                imagePagerAdapter = new SearchResultImagePagerAdapter(isSBC);
            }
            if (imagePagerAdapter != null)
            {
                imagePagerAdapter.loadSwatchCallback = loadSwatchCallback;
                imagePagerAdapter.LoadItem(parentSearchResultView, searchItem);
                imagePager.Adapter = imagePagerAdapter;
            }

            if (newInIconOverlayImage != null)
            {
                this.RemoveView(newInIconOverlayImage);
                newInIconOverlayImage = null;
            }

            if (petiteIconOverlayImage != null)
            {
                this.RemoveView(petiteIconOverlayImage);
                petiteIconOverlayImage = null;
            }

            if (tallIconOverlayImage != null)
            {
                this.RemoveView(tallIconOverlayImage);
                tallIconOverlayImage = null;
            }

            if (plusIconOverlayImage != null)
            {
                this.RemoveView(plusIconOverlayImage);
                plusIconOverlayImage = null;
            }

            if (furtherReductionsOverlayImage != null)
            {
                this.RemoveView(furtherReductionsOverlayImage);
                furtherReductionsOverlayImage = null;
            }

            // NewIn and FurtherReductions are string flags that count as set only when they equal
            // "true" in any letter case. The size flags count as set when their item numbers are
            // not blank.
            DoImageOverlays(!string.IsNullOrWhiteSpace(searchItem?.NewIn) && searchItem.NewIn.ToLower() == "true",
                !string.IsNullOrWhiteSpace(searchItem?.PetiteItemNumber),
                !string.IsNullOrWhiteSpace(searchItem?.TallItemNumber),
                !string.IsNullOrWhiteSpace(searchItem?.PlusItemNumber),
                !string.IsNullOrWhiteSpace(searchItem?.FurtherReductions) && searchItem?.FurtherReductions.ToLower() == "true",
                null,
                searchItem.SearchType);
            // With a right-to-left language the pager jumps to the last page without animation,
            // which the user sees as the first page. ViewPager clamps an index of Count to Count -
            // 1.
            if (ClientSession.Current?.Country?.SelectedLanguage?.IsRightToLeft == true)
            {
                imagePager.SetCurrentItem(imagePagerAdapter.Count, false);
            }
        }
    }
    /// <summary>
    /// Populates the search result image view with an item from the primary search
    /// </summary>
    /// <param name="searchViewModel"></param>
    /// <param name="searchPos">the position of the item in the list of search results</param>
    public void LoadItem(SearchViewModel searchViewModel, int searchPos)
    {
        parentSearchResultView = (SearchResultView) this.Parent;

        if (parentSearchResultView != null)
        {
            // Looks up the result page holding this position. For example, if SearchPerPage were
            // 20, searchPos 45 gives page floor(45/20) = 2. SBC views always read the page at
            // SBCSearchPos instead.
            var items = !isSBC ? searchViewModel?.SearchResults?.ElementAtOrDefault((int)Math.Floor((double)searchPos / Resources.GetInteger(Resource.Integer.SearchPerPage))) :
                        searchViewModel?.SearchResults?.ElementAtOrDefault(Resources.GetInteger(Resource.Integer.SBCSearchPos));

            var page = isSBC ? Resources.GetInteger(Resource.Integer.SBCSearchPos) : (int)Math.Floor((double)searchPos / Resources.GetInteger(Resource.Integer.SearchPerPage));
            // The slot within that page. Continuing the example, 45 - 2 * 20 = 5.
            var pagePos = searchPos - (page * Resources.GetInteger(Resource.Integer.SearchPerPage));

            // ElementAtOrDefault returns null when pagePos is beyond the page's items, and the
            // overlay code below then dereferences searchItem.
            var searchItem = items.items.ElementAtOrDefault(pagePos);
            SearchResultImagePagerAdapter imagePagerAdapter;
            if (imagePager?.Adapter != null)
            {
                imagePagerAdapter = (SearchResultImagePagerAdapter)imagePager.Adapter;
            }
            else
            {
                imagePagerAdapter = new SearchResultImagePagerAdapter(isSBC);
            }
            if (imagePagerAdapter != null)
            {
                imagePagerAdapter.loadSwatchCallback = loadSwatchCallback;
                imagePagerAdapter.LoadItem(parentSearchResultView, searchViewModel, searchPos);
                imagePager.Adapter = imagePagerAdapter;
            }

            if (newInIconOverlayImage != null)
            {
                this.RemoveView(newInIconOverlayImage);
                newInIconOverlayImage = null;
            }

            if (petiteIconOverlayImage != null)
            {
                this.RemoveView(petiteIconOverlayImage);
                petiteIconOverlayImage = null;
            }

            if (tallIconOverlayImage != null)
            {
                this.RemoveView(tallIconOverlayImage);
                tallIconOverlayImage = null;
            }

            if (plusIconOverlayImage != null)
            {
                this.RemoveView(plusIconOverlayImage);
                plusIconOverlayImage = null;
            }

            if (furtherReductionsOverlayImage != null)
            {
                this.RemoveView(furtherReductionsOverlayImage);
                furtherReductionsOverlayImage = null;
            }

            // This overload also clears the dynamic overlay, because it may add a fresh sale
            // overlay below.
            if (dynamicOverlayImage != null)
            {
                this.RemoveView(dynamicOverlayImage);
                dynamicOverlayImage = null;
            }

            DoImageOverlays(!string.IsNullOrWhiteSpace(searchItem.NewIn) && searchItem.NewIn.ToLower() == "true",
                !string.IsNullOrWhiteSpace(searchItem.PetiteItemNumber),
                !string.IsNullOrWhiteSpace(searchItem.TallItemNumber),
                !string.IsNullOrWhiteSpace(searchItem.PlusItemNumber),
                !string.IsNullOrWhiteSpace(searchItem.FurtherReductions) && searchItem.FurtherReductions.ToLower() == "true",
                null,
                searchItem.SearchType);

            if (searchItem.IsDiscount)
            {
                // International sessions load a sale overlay image from a URL in the top-left
                // corner. Other sessions use the bundled flash-sale drawable through
                // SetupSpecialEventImage.
                if (ClientSession.Current.AppConfig.IsInternational)
                {
                    string url = "";
                    // If the selected language is the country's first language, that language's
                    // overlay URL is used; otherwise the URL comes from the second entry in
                    // Languages.
                    if (ClientSession.Current?.Country?.Languages?.FirstOrDefault()?.LanguageCode?.ToString() == ClientSession.Current?.Country?.SelectedLanguage?.LanguageCode)
                    {
                        url = ClientSession.Current?.Country?.Languages?.FirstOrDefault()?.SaleOverlayUrl;
                    }
                    else
                    {
                        url = ClientSession.Current?.Country?.Languages[1]?.SaleOverlayUrl;
                    }
                    // The size of 100 goes through LayoutOverlay's URL branch, so it becomes a 100
                    // px square, or 50 px on devices that are not high-resolution.
                    LayoutOverlay(ref dynamicOverlayImage, "dynamicOverlayImage", () => 0, 100, (layoutParams) =>
                    {
                        layoutParams.AddRule(LayoutRules.AlignParentTop);
                        layoutParams.AddRule(LayoutRules.AlignParentLeft);
                    }, url);
                }
                else
                {
                    SetupSpecialEventImage();
                }
            }

            if (ClientSession.Current?.Country?.SelectedLanguage?.IsRightToLeft == true)
            {
                imagePager.SetCurrentItem(imagePagerAdapter.Count, false);
            }
        }
    }

    /// <summary>
    /// Adds badge views according to the flags. It expects the badge fields to have been nulled by
    /// the caller so that LayoutOverlay creates them again. The size icons stack up from the
    /// bottom-left of the pager using growing bottom padding.
    /// </summary>
    private void DoImageOverlays(bool newIn, bool petiteIcon, bool tallIcon, bool plusIcon, bool furtherReductions, string? searchPos, SearchType searchType)
    {
        // Sizes and spacing are in dips and are converted to pixels inside LayoutOverlay.
        var iconSize = 18;
        var iconSpacing = 4;

        //Offset to support ViewPager bottom padding
        var bottomPadding = 5;

        // A new-in badge appears only when the item is not also a further reduction, since both
        // occupy the top-left corner.
        if (newIn && !furtherReductions)
        {
            if (searchType == SearchType.General || searchType == SearchType.Category)
            {
                // For general and category searches, the new-in slot shows a remote image from the
                // dynamic content entry with id BlackFriday. Nothing is shown when that entry or
                // its ImageUrl is missing.
                var dynamicContentSetting = DynamicContentHelper.DynamicContents?.FirstOrDefault(ci => ci.Id == "BlackFriday");
                var imageUrl = dynamicContentSetting?.Properties?.First(p => p.PropertyName == "ImageUrl")?.Value;
                var imageSize = 200;
                // int.TryParse always overwrites imageSize and writes 0 when the property value is
                // null or not an integer. First throws if a present Properties list has no such
                // property name.
                int.TryParse(dynamicContentSetting?.Properties?.First(p => p.PropertyName == "ImageOverlaySize")?.Value, out imageSize);

                if(!string.IsNullOrEmpty(imageUrl))
                {
                    LayoutOverlay(ref furtherReductionsOverlayImage, "FurtherReductions", () => 0, imageSize, (layoutParams) =>
                    {
                        layoutParams.AddRule(LayoutRules.AlignParentTop);
                        layoutParams.AddRule(LayoutRules.AlignParentLeft);
                    }, imageUrl);
                }
            }
            else if (searchType != SearchType.Snap && searchType != SearchType.Scan)
            {
                // Snap and Scan searches show no new-in badge. Other search types get the bundled
                // NewIn icon, nudged 5 dips left and 4 dips up on API 21 and later.
                LayoutOverlay(ref newInIconOverlayImage, "NewIn", () => 0, 40, (layoutParams) =>
                {
                    if ((int)Build.VERSION.SdkInt < 21)
                    {
                        layoutParams.SetMargins(0, 0, 0, 0);
                    }
                    else
                    {
                        layoutParams.SetMargins(pixelDIPConverter.GetPixelFromDips(-5), pixelDIPConverter.GetPixelFromDips(-4), 0, 0);
                    }
                    layoutParams.AddRule(LayoutRules.AlignParentTop);
                    layoutParams.AddRule(LayoutRules.AlignParentLeft);
                });
            }
        }

        if (petiteIcon)
        {
            // Petite sits above tall and plus when they are present. With all three flags the
            // bottom padding is 5 + 22 + 22 = 49 dips, and with petite alone it is 5.
            LayoutOverlay(ref petiteIconOverlayImage, "PetiteIcon", () =>
            {
                var padding = bottomPadding;
                if (tallIcon)
                {
                    padding += iconSize + iconSpacing;
                }
                if (plusIcon)
                {
                    padding += iconSize + iconSpacing;
                }
                return padding;
            }, iconSize);
        }
        if (tallIcon)
        {
            // Tall sits just above plus: 5 + 22 = 27 dips with plus, or 5 without it.
            LayoutOverlay(ref tallIconOverlayImage, "TallIcon", () =>
            {
                var padding = bottomPadding;
                if (plusIcon)
                {
                    padding += (iconSize + iconSpacing);
                }
                return padding;
            }, iconSize);
        }
        if (plusIcon)
        {
            // Plus has padding 0, so LayoutOverlay sets no padding and the icon sits at the
            // pager's bottom edge.
            LayoutOverlay(ref plusIconOverlayImage, "PlusSizeIcon", () => 0, iconSize);
        }
        if (furtherReductions)
        {
            LayoutOverlay(ref furtherReductionsOverlayImage, "FurtherReductions", () => 0, 88, (layoutParams) =>
            {
                layoutParams.AddRule(LayoutRules.AlignParentTop);
                layoutParams.AddRule(LayoutRules.AlignParentLeft);
            });
        }
        // Shows the search position as large translucent text at the pager's bottom-left. The text
        // view is created once and reused, so only its text changes afterwards.
        if (!String.IsNullOrWhiteSpace(searchPos))
        {
            if (searchPositionOverlay == null)
            {
                searchPositionOverlay = new TextViewWithCustomFont(context);
                searchPositionOverlay.SetCustomFont("Fonts/AzoSans-Regular.otf");
                searchPositionOverlay.SetTextSize(ComplexUnitType.Dip, 80);
                searchPositionOverlay.SetTextColor(Color.ParseColor("#CCFFFFFF"));
                searchPositionOverlay.SetShadowLayer(2, 6, 6, Color.ParseColor("#66000000"));

                var layoutParameters = new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
                layoutParameters.SetMargins(pixelDIPConverter.GetPixelFromDips(5), 0, 0, 0);
                layoutParameters.AddRule(LayoutRules.AlignBottom, imagePager.Id);
                layoutParameters.AddRule(LayoutRules.AlignLeft, imagePager.Id);

                searchPositionOverlay.LayoutParameters = layoutParameters;
                this.AddView(searchPositionOverlay);
            }
            searchPositionOverlay.Text = searchPos;
        }
    }

    /// <summary>
    /// Creates the overlay view only when the ref field is null, choosing among three sources in
    /// turn: a drawable resource when drawable is non-zero, an SVG named overlayName when imageUrl
    /// is empty, and otherwise a Glide load from imageUrl. It then applies padding and layout rules
    /// and returns the padding value. layoutParams is assigned only on the creation path.
    /// </summary>
    private int LayoutOverlay(ref ImageView overlay, string overlayName, Func<int> getPadding, int overlaySize, Action<LayoutParams> updateParamsAction = null, string imageUrl = "", int drawable = 0)
    {
        LayoutParams layoutParams = null;
        if (overlay == null)
        {
            overlay = new ImageView(context);
            if (drawable != 0)
            {
                overlay.SetImageResource(drawable);
                layoutParams = new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            }
            else if (string.IsNullOrEmpty(imageUrl))
            {
                var svgProvider = IoCContainer.Current.Resolve<ISvgProvider>();
                // The SVG provider renders the icon at overlaySize, and the view is then
                // wrap-content around that bitmap.
                var iconImage = (NGraphics.BitmapImage)svgProvider.GetSvgImage(overlayName, overlaySize);
                var bitmap = iconImage.Bitmap;
                overlay.SetImageBitmap(bitmap);
                layoutParams = new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            }
            else
            {
                overlay.SetScaleType(ImageView.ScaleType.FitStart);
                Bumptech.Glide.Glide.With(CrossCurrentActivity.Current.Activity).Load(imageUrl).Into(overlay);
                // Remote overlays get a square layout of overlaySize pixels, halved with integer
                // division on devices that are not high-resolution, for example 88 becomes 44.
                if (!DeviceDetail.Current.Device.IsHighRes)
                {
                    overlaySize = overlaySize / 2;
                }
                layoutParams = new LayoutParams(overlaySize, overlaySize);
            }

            this.AddView(overlay);
        }

        var padding = getPadding();
        // Drawable overlays take the padding on the top and left sides, which the special-event
        // image uses with -4 to shift itself up and left. Other overlays get 5 dips on each side
        // and the padding value at the bottom.
        if (padding != 0 && drawable != 0)
        {
            overlay.SetPadding(pixelDIPConverter.GetPixelFromDips(padding), pixelDIPConverter.GetPixelFromDips(padding), 0, 0);
        }
        else if (padding != 0)
        {
            overlay.SetPadding(pixelDIPConverter.GetPixelFromDips(5), 0, pixelDIPConverter.GetPixelFromDips(5), pixelDIPConverter.GetPixelFromDips(padding));
        }


        overlay.LayoutParameters = layoutParams;
        if (updateParamsAction != null)
        {
            updateParamsAction(layoutParams);
        }
        else
        {
            //Default location of "new" icon when not provided
            layoutParams.AddRule(LayoutRules.AlignBottom, imagePager.Id);
            // Right-to-left languages pin the badge to the parent's right edge instead of its left
            // edge.
            layoutParams.AddRule(ClientSession.Current.Country.SelectedLanguage.IsRightToLeft ? LayoutRules.AlignParentRight : LayoutRules.AlignParentLeft, imagePager.Id);
        }
        return padding;
    }

    /// <summary>
    /// The height comes only from the width, and the incoming height spec is ignored. For a width
    /// of 600: SBC gives 300, Portrait gives 600*4/6 = 400, and every other orientation gives
    /// 600*6/4 = 900.
    /// </summary>
    protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
    {
        base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        var width = MeasureSpec.GetSize(widthMeasureSpec);
        var height = MeasureSpec.GetSize(heightMeasureSpec);

        var widthHeightRatioWidth = imageOrientation == Orientation.Portrait ? 6 : 4;
        var widthHeightRatioHeight = imageOrientation == Orientation.Portrait ? 4 : 6;

        if (isSBC)
        {
            height = width / 2;
        }
        else
        {
            height = (width * widthHeightRatioHeight) / widthHeightRatioWidth;
            // ClipBounds exists from API 18. It is set only up to API 20, because ClipToOutline in
            // Initialize handles clipping from API 21.
            if ((int)Build.VERSION.SdkInt >= 18 && (int)Build.VERSION.SdkInt < 21)
            {
                var clipRect = new Android.Graphics.Rect(0, 0, width, height);
                this.ClipBounds = clipRect;
            }
        }

        SetMeasuredDimension(width, height);
    }

    /// <summary>
    /// Called on every page change. It converts the pager position into an item index, moves the
    /// swatch indicator and shows or hides the discount overlay for that colourway.
    /// </summary>
    void ImageSwiped(object sender, PageSelectedEventArgs e)
    {
        int pos = e.Position;
        if (ClientSession.Current.Country.SelectedLanguage.IsRightToLeft)
        {
            // In right-to-left mode the pages run in reverse, so with 4 pages position 3 maps to
            // index 0.
            pos = imagePager.Adapter.Count - e.Position - 1;
        }

        //Update the indicator accordingly
        if (parentSearchResultView != null)
        {
            parentSearchResultView.SetSwatchIndicator(pos);
        }

        //Check if image has a discount and remove the overlay if required
        var currentSearchItem = parentSearchResultView.GetSearchItem(pos);
        // Removing the overlay detaches it but keeps the field set. Returning to a discounted
        // colourway therefore re-adds the same view instead of building a new one.
        if (!currentSearchItem.IsDiscount)
        {
            this.RemoveView(dynamicOverlayImage);
        }
        else
        {
            if (currentSearchItem.IsDiscount && dynamicOverlayImage != null)
            {
                if (dynamicOverlayImage.Parent == null)
                {
                    this.AddView(dynamicOverlayImage);
                }
            }
            else
            {
                // Reached only when the item is discounted and no overlay exists yet, so
                // LayoutOverlay takes its creation path here.
                SetupSpecialEventImage();
            }
        }
    }


    /// <summary>
    /// Uses the bundled flash-sale drawable at wrap-content size. The padding of -4 dips on the top
    /// and left moves it slightly past the top-left corner.
    /// </summary>
    private void SetupSpecialEventImage()
    {
        LayoutOverlay(ref dynamicOverlayImage, "dynamicOverlayImage", () => -4, 88, (layoutParams) =>
        {
            layoutParams.AddRule(LayoutRules.AlignParentTop);
            layoutParams.AddRule(LayoutRules.AlignParentLeft);
        }, null, Resource.Drawable.ic_flash_sale);

        dynamicOverlayImage.ContentDescription = "Special Event Image";
    }
}
