using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Bumptech.Glide;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// The row of colour swatches under a search result tile: one for the item itself, then one
    /// per other colour, in the order the tile's image pager shows them. The swatch of the image
    /// on show has a black ring.
    /// </summary>
    public class SearchResultSwatchGroup : LinearLayout
    {
        private const int SwatchSizeDips = 16;
        private const int SwatchSpacingDips = 6;
        private const int RingWidthDips = 1;

        private readonly bool isSBC;
        private readonly IPixelDIPConverterProvider pixelDIPConverter;
        private readonly List<ImageView> swatches = new List<ImageView>();
        private int selectedIndex;

        protected SearchResultSwatchGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public SearchResultSwatchGroup(Context context, bool isSBC) : base(context)
        {
            this.isSBC = isSBC;
            pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
            Orientation = Android.Widget.Orientation.Horizontal;
            SetGravity(GravityFlags.CenterVertical);
            var padding = pixelDIPConverter.GetPixelFromDips(SwatchSpacingDips);
            SetPadding(padding, padding, padding, 0);
        }

        public void ClearSwatches()
        {
            RemoveAllViews();
            swatches.Clear();
            selectedIndex = 0;
        }

        /// <summary>
        /// Finds the tile's item the way SearchResultView does (a page of results, then a place in
        /// it) and adds a swatch for it and for each of its other colours. An item with no other
        /// colours shows no row.
        /// </summary>
        public void LoadSwatches(SearchViewModel searchViewModel, int searchPos)
        {
            ClearSwatches();

            var spanSize = Resources.GetInteger(Resource.Integer.Search_SpanSize);
            var page = isSBC ? Resources.GetInteger(Resource.Integer.SBCSearchPos) : searchPos / spanSize;
            var position = searchPos - (page * spanSize);
            var searchItem = searchViewModel?.SearchResults?.ElementAtOrDefault(page)?.items?.ElementAtOrDefault(position);

            if (searchItem?.Colours == null || searchItem.Colours.Count == 0)
            {
                Visibility = ViewStates.Gone;
                return;
            }

            AddSwatch(searchItem);
            foreach (var colour in searchItem.Colours)
            {
                AddSwatch(colour);
            }

            Visibility = ViewStates.Visible;
            SetIndicator(0, false);
        }

        /// <summary>
        /// Rings the swatch at the position (0 is the item itself); the others lose their ring.
        /// The change is immediate, animated or not.
        /// </summary>
        public void SetIndicator(int position, bool animated)
        {
            if (position < 0 || position >= swatches.Count)
            {
                return;
            }

            selectedIndex = position;
            for (int i = 0; i < swatches.Count; i++)
            {
                swatches[i].Background = Ring(i == selectedIndex);
            }
        }

        private void AddSwatch(SearchItem item)
        {
            var size = pixelDIPConverter.GetPixelFromDips(SwatchSizeDips);
            var swatch = new ImageView(Context)
            {
                ContentDescription = item.Colour
            };
            var layoutParams = new LinearLayout.LayoutParams(size, size);
            layoutParams.RightMargin = pixelDIPConverter.GetPixelFromDips(SwatchSpacingDips);
            swatch.LayoutParameters = layoutParams;
            var inset = pixelDIPConverter.GetPixelFromDips(RingWidthDips) * 2;
            swatch.SetPadding(inset, inset, inset, inset);
            swatch.Background = Ring(false);

            if (!string.IsNullOrEmpty(item.SwatchImage))
            {
                Glide.With(Context).Load(item.SwatchImage).Into(swatch);
            }

            swatches.Add(swatch);
            AddView(swatch);
        }

        private Drawable Ring(bool selected)
        {
            var ring = new GradientDrawable();
            ring.SetShape(ShapeType.Oval);
            ring.SetColor(Color.White);
            ring.SetStroke(pixelDIPConverter.GetPixelFromDips(RingWidthDips), selected ? Color.Black : Color.LightGray);
            return ring;
        }
    }
}
