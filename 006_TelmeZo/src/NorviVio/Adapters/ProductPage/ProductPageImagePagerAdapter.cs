/*
 * Supplies the pages of a product image carousel. Each page inflates a portrait or landscape
 * layout, registers its ImageView in Items tagged with its position, and loads an image URL into
 * it through Glide. When the selected language is right-to-left, page positions are mirrored
 * against the URL list, so the last page shows the first URL, and SetPrimaryItem and
 * GetItemPosition mirror positions the same way. The fields imgLayout, imgHolder and imgRelLayout
 * are overwritten by each InstantiateItem call, and the image loaders and overlay layout read
 * them, so they must run inside that same call. Petite and tall badges are stacked over the
 * bottom-left of the page showing the first URL when logos are supplied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using Java.Lang;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Extensions;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Models;
using NGraphics;
using Plugin.CurrentActivity;
using Bumptech.Glide;
using TelmeZo.Models.SBChairs;


namespace NorviVio.Adapters.ProductPage
{
    public class ProductPageImagePagerAdapter : PagerAdapter
    {
        /// <summary>
        /// Image addresses in left-to-right page order; Count is its size, so both constructors
        /// make sure it is never null.
        /// </summary>
        public List<string> ImageUrls { get; set; }

        public LayoutInflater Inflater { get; set; }

        public delegate void ImgClick(object sender, View.TouchEventArgs args);

        /// <summary>
        /// Invoked on every touch of any page image and read at touch time, so it can be assigned
        /// after pages exist.
        /// </summary>
        public ImgClick ImgClickAction;

        /// <summary>
        /// Chooses the page layout in InstantiateItem: Portrait uses the portrait layout, any other
        /// value uses the landscape layout and its paddings.
        /// </summary>
        public Android.Content.Res.Orientation deviceOrientation;

        /// <summary>
        /// Live page image views, each tagged with its int position; entries are added on
        /// instantiate and removed on destroy.
        /// </summary>
        public List<ImageView> Items = new List<ImageView>();

        /// <summary>
        /// Overlay views are created once and then reused or moved onto the newest page layout by
        /// LayoutOverlay.
        /// </summary>
        private ImageView petiteIconOverlayImage;

        private ImageView tallIconOverlayImage;

        private List<Logo> logos;

        /// <summary>
        /// Icon measurements in dips, converted to pixels in LayoutOverlay; a landscape page
        /// overwrites the side and bottom paddings for the rest of the adapter's life.
        /// </summary>
        private int iconSize = 18;

        private int iconSpacing = 4;

        private int iconBottomPadding = 22;

        private int iconSidePadding = 8;

        private Context context;

        private View imgLayout;

        private ImageView imgHolder;

        private RelativeLayout imgRelLayout;

        /// <summary>
        /// When true, a portrait image view fills its layout with FitCenter scaling, and every page
        /// gets its image loaded rather than only the first two.
        /// </summary>
        private bool isSBC;


        /// <summary>
        /// Used by the Xamarin.Android runtime to wrap an existing Java object; every field keeps
        /// its default.
        /// </summary>
        public ProductPageImagePagerAdapter(nint javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Null URLs become an empty list, so Count is 0; logos may be null, which turns overlays
        /// off.
        /// </summary>
        public ProductPageImagePagerAdapter(Context context, List<string> imgUrls, Android.Content.Res.Orientation orientation, List<Logo> logos, bool isSBC = false)
        {
            ImageUrls = imgUrls ?? new List<string>();
            this.context = context;
            Inflater = LayoutInflater.FromContext(context);
            deviceOrientation = orientation;
            this.logos = logos;
            this.isSBC = isSBC;
        }

		/// <summary>
		/// Copies only the Image of each ItemImagery; logos stays null here, so no overlays are
		/// drawn.
		/// </summary>
		public ProductPageImagePagerAdapter(Context context, List<ItemImagery> imgUrls, Android.Content.Res.Orientation orientation, bool isSBC = false)
		{
			ImageUrls = new List<string>();
			foreach (ItemImagery itemImagery in imgUrls)
			{
				ImageUrls.Add(itemImagery.Image);
			}
			this.context = context;
			Inflater = LayoutInflater.FromContext(context);
			deviceOrientation = orientation;
			this.isSBC = isSBC;
		}

		public override int Count
        {
            get
            {
                return ImageUrls.Count;
            }
        }

        /// <summary>
        /// Removes the page layout from the ViewPager, then releases the tracked image view for
        /// that position.
        /// </summary>
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue)
        {
            container.RemoveView((View)objectValue);
            DestroyItemAt(position);
        }

        [Obsolete]
        public override void DestroyItem(View container, int position, Java.Lang.Object @object)
        {
            DestroyItemAt(position);
        }

        /// <summary>
        /// Finds the image view whose tag holds the destroyed page position and removes it from
        /// Items.
        /// </summary>
        private void DestroyItemAt(int position)
        {
            var img = ItemAt(position);

            // Removal comes before disposal so ItemAt can never return a disposed peer from Items.
            if (img != null)
                Items.Remove(img);

            // Both calls are null-conditional because Items may hold no view for that position.
            img?.SetImageDrawable(null);
            img?.Dispose();
        }

        /// <summary>
        /// The page view whose tag holds this position, or null when that page is not
        /// instantiated.
        /// </summary>
        public ImageView ItemAt(int position) => Items?.FirstOrDefault(x => (int)x.Tag == position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {            
            // Both layouts expose the image as imgHolder, so the code after this branch is shared.
            if (deviceOrientation == Android.Content.Res.Orientation.Portrait)
            {
                imgLayout = Inflater.Inflate(Resource.Layout.ProductImagePagerItemView, container, false);
                imgHolder = imgLayout.FindViewById<ImageView>(Resource.Id.imgHolder);
                if (isSBC)
                {
                    imgHolder.LayoutParameters = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);
					imgHolder.SetScaleType(ImageView.ScaleType.FitCenter);
				}
			}
            else
            {
                imgLayout = Inflater.Inflate(Resource.Layout.ProductImagePagerItemView_Landscape, container, false);
                imgHolder = imgLayout.FindViewById<ImageView>(Resource.Id.imgHolder);
                // These fields stay changed, so later pages and overlays also use the landscape
                // paddings.
                iconSidePadding = 28;
                iconBottomPadding = 4;
            }

            // The tag links this view to its position for ItemAt, DestroyItemAt and the sort
            // below.
            imgHolder.Tag = position;
            Items.Add(imgHolder);

            // Once every page is instantiated, Items is re-sorted by position, e.g. pages created
            // in the order 1, 0, 2 of 3 become 0, 1, 2.
            if (Items.Count == Count)
            {
                Items = Items.OrderBy(x => (int)x.Tag).ToList();
            }

            container.AddView(imgLayout, 0);

            imgHolder.Touch += (object o, View.TouchEventArgs e) => ImgClickAction(o, e);
            
            // Must be set before DoImageOverlays, which adds the badges to this layout.
            imgRelLayout = imgLayout.FindViewById<RelativeLayout>(Resource.Id.rootImagePager);

            if (logos != null)
            {
                // Badges go on the page showing the first URL: position 0 left-to-right, or Count
                // - 1 right-to-left, e.g. 4 when there are 5 images.
                var imageIndex = ClientSession.Current.Country.SelectedLanguage.IsRightToLeft ? Count - 1 : 0;

                if (position == imageIndex)
                {
                    if (logos.Count > 0)
                    {
                        DoImageOverlays();
                    }
                }
            }

			if (isSBC)
			{
				if (position == 0)
					LoadMainImageSBC(position);
				else
					LoadOtherImages(position);
			}
			else
			{
				// Outside SBC mode only positions 0 and 1 are loaded left-to-right, or Count - 2
				// and Count - 1 right-to-left (3 and 4 of 5); other pages keep an empty image
				// view.
				if ((position < 2 && !ClientSession.Current.Country.SelectedLanguage.IsRightToLeft) ||
				(ClientSession.Current.Country.SelectedLanguage.IsRightToLeft && position > Count - 3))
				{
					if (position == 0)
						LoadMainImagePDP(position);
					else
						LoadOtherImages(position);
				}
			}

			// The whole page is announced once with a translated label, and the inner image is
			// hidden from accessibility so it is not read a second time.
			imgLayout.ContentDescription = "Image".Translate();
            imgLayout.ImportantForAccessibility = ImportantForAccessibility.Yes;
            imgHolder.ImportantForAccessibility = ImportantForAccessibility.No;
            return imgLayout;
        }

        /// <summary>
        /// Maps the page position to a URL index, mirrored for right-to-left (5 images, position 4
        /// gives index 0), and loads it into the current imgHolder without Glide's memory cache; an
        /// out-of-range index loads null.
        /// </summary>
        private void LoadMainImagePDP(int position)
        {
            var cataPosition = ClientSession.Current.Country?.SelectedLanguage?.IsRightToLeft == true
                    ? ImageUrls.Count - position - 1
                    : position;

            Glide.With(CrossCurrentActivity.Current.Activity).Load(ImageUrls.ElementAtOrDefault(cataPosition)).SkipMemoryCache(true).Into(imgHolder);
        }
        
		/// <summary>
		/// Same mapping and load as LoadMainImagePDP, used for position 0 in SBC mode.
		/// </summary>
		private void LoadMainImageSBC(int position)
		{
			var cataPosition = ClientSession.Current.Country?.SelectedLanguage?.IsRightToLeft == true
					? ImageUrls.Count - position - 1
					: position;

			Glide.With(CrossCurrentActivity.Current.Activity).Load(ImageUrls.ElementAtOrDefault(cataPosition)).SkipMemoryCache(true).Into(imgHolder);
		}

		/// <summary>
		/// Same mapping and load, used for every loaded page other than position 0.
		/// </summary>
		private void LoadOtherImages(int position)
        {
            var cataPosition = ClientSession.Current.Country?.SelectedLanguage?.IsRightToLeft == true
                    ? ImageUrls.Count - position - 1
                    : position;

            Glide.With(CrossCurrentActivity.Current.Activity).Load(ImageUrls.ElementAtOrDefault(cataPosition)).SkipMemoryCache(true).Into(imgHolder);
        }

        /// <summary>
        /// InstantiateItem returns the page layout itself as the key, so the key and the view are
        /// the same object.
        /// </summary>
        public override bool IsViewFromObject(View view, Java.Lang.Object objectValue)
        {
            return view.Equals(objectValue);
        }
        
        /// <summary>
        /// Badges come from logos whose Img equals "petit" or "tallt", ignoring case. When both are
        /// present, the petite badge is raised by one icon plus spacing, e.g. portrait 22 + 18 + 4
        /// = 44 dips, so it sits above the tall badge at 22.
        /// </summary>
        void DoImageOverlays()
        {
            var hasPetite = logos.Any(x => x.Img.ToLower() == "petit");
            var isTall = logos.Any(x => x.Img.ToLower() == "tallt");

            if (hasPetite)
            {
                LayoutOverlay(ref petiteIconOverlayImage, "PetiteIcon", () =>
                {
                    var bottomPadding = iconBottomPadding;

                    if (isTall)
                        bottomPadding += (iconSize + iconSpacing);

                    return bottomPadding; 
                }, iconSize);
            }
            
            if (isTall)
            {
                LayoutOverlay(ref tallIconOverlayImage, "TallIcon", () => { return iconBottomPadding; }, iconSize);
            }
        }

        /// <summary>
        /// Creates the overlay on first use from the named SVG at overlaySize, or moves an existing
        /// one into the current page layout. It then pads it and, by default, aligns it to the
        /// bottom-left of imgHolder. A padding of zero leaves the earlier padding in place; the
        /// padding used is returned.
        /// </summary>
        int LayoutOverlay(ref ImageView overlay, string overlayName, Func<int> getPadding, int overlaySize, Action<RelativeLayout.LayoutParams> updateParamsAction = null)
        {
            if (overlay == null)
            {
                overlay = new ImageView(context);

                // The bitmap is null when the SVG provider returns anything other than a
                // BitmapImage.
                var bm = (TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage(overlayName, overlaySize) as BitmapImage)?.Bitmap;

                overlay.SetImageBitmap(bm);

                imgRelLayout.AddView(overlay);
            }
            else if (!imgRelLayout.Equals(overlay.Parent))
            {
                (overlay.Parent as ViewGroup)?.RemoveView(overlay);
                imgRelLayout.AddView(overlay);
            }
            
            var bottomPadding = getPadding();

            if (bottomPadding != 0)
            {
                var converter = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
                // The side padding is applied to both left and right, and the bottom padding lifts
                // the icon above the image's bottom edge.
                overlay.SetPadding(converter.GetPixelFromDips(iconSidePadding), 0, converter.GetPixelFromDips(iconSidePadding), converter.GetPixelFromDips(bottomPadding));
            }

            // New layout params on every call, so rules made against an earlier page's imgHolder
            // do not carry over.
            var lp = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            overlay.LayoutParameters = lp;

            if (updateParamsAction != null)
            {
                updateParamsAction(lp);
            }
            else
            {
                lp.AddRule(LayoutRules.AlignBottom, imgHolder.Id);
                lp.AddRule(LayoutRules.AlignLeft, imgHolder.Id);
            }

            return bottomPadding;
        }

        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            // Right-to-left mirrors the position before passing it on, e.g. position 1 of 5
            // becomes 3.
            if (ClientSession.Current.Country?.SelectedLanguage?.IsRightToLeft == true)
            {
                position = Count - position - 1;
            }

            base.SetPrimaryItem(container, position, @object);
        }

        public override void SetPrimaryItem(View container, int position, Java.Lang.Object @object)
        {
            // Same mirroring for the View-based overload.
            if (ClientSession.Current.Country?.SelectedLanguage?.IsRightToLeft == true)
            {
                position = Count - position - 1;
            }

            base.SetPrimaryItem(container, position, @object);
        }


        public override int GetItemPosition(Java.Lang.Object @object)
        {
            // The base PagerAdapter returns PositionUnchanged, so in right-to-left mode each page
            // is reported as PositionNone and is recreated when the data set changes; any other
            // value would be mirrored.
            var position = base.GetItemPosition(@object);
            if (ClientSession.Current.Country?.SelectedLanguage?.IsRightToLeft == true)
            {
                if (position == PositionNone || position == PositionUnchanged)
                {
                    position = PositionNone;
                }
                else
                {
                    position = Count - position - 1;
                }
            }

            return position;
        }
    }
}
