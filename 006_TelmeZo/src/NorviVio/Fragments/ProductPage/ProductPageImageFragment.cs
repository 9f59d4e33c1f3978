/*
 * One page of the product image carousel. It loads a single image into ProductImage and reports
 * taps with its position. When ClearanceItemInfoItem is set, the URL comes from the clearance
 * item's first media file. Otherwise it comes from the media of the first shot of the first
 * spread, story, collection and department of Content.
 */
using System;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Models;

using NorviVio.Fragments;
using Plugin.CurrentActivity;
using Bumptech.Glide;
using Android.OS;
using Android.Views;
using Android.Widget;
using NorviVio.Platform.Controls;

namespace NorviVio.Fragments.ProductPage
{
    public class ProductPageImageFragment : ProductPageBaseFragment
    {
        private int position;
        /// <summary>
        /// Receives this page's position when the image is tapped, so the caller knows which image
        /// to open.
        /// </summary>
        private Action<int> imageClicked;
        public ClearanceItemInfoItem ClearanceItemInfoItem { get; set; }

        /// <summary>
        /// Content is assigned here, before Android creates the view, because OnCreateView reads it
        /// when building the image URL.
        /// </summary>
        public ProductPageImageFragment(int position, Content content, Action<int> imageClicked)
        {
            this.position = position;
            Content = content;
            this.imageClicked = imageClicked;
        }

        public ProductPageImageFragment(int position, Content content, Action<int> imageClicked, ClearanceItemInfoItem clearanceItemInfoItem) : this(position, content, imageClicked)
        {
            ClearanceItemInfoItem = clearanceItemInfoItem;
        }

        public Content Content { get; set; }

        protected override int LayoutResource
        {
            get
            {
                return Resource.Layout.Fragment_ProductPage_Image_Collection_Photo;
            }
        }

        public ImageView ProductImage { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflates its layout directly instead of calling the base OnCreateView, so the
            // LayoutResource override is not used on this path.
            var view = inflater.Inflate(Resource.Layout.ProductPageImageCollectionPage, container, false);
            ProductImage = view.FindViewById<ImageView>(Resource.Id.productImageSlide);

            ProductImage.Click += (a, b) =>
            {
                imageClicked.Invoke(position);
            };
            if (ClearanceItemInfoItem != null)
            {
                var media = ClearanceItemInfoItem.Media;
                string url = $"{media?.ImageBaseUrl}/sale/{media?.MediaItems[0].FileName}";
                url = url.Replace("sitemaps/", string.Empty);
                Glide.With(CrossCurrentActivity.Current.Activity).Load(url).Into(ProductImage);
            }
            else
            {
                // The null-conditional operators guard against missing levels but not against
                // empty lists. An empty list at any level throws when index 0 is read.
                var media = Content?.Departments?[0].Collections?[0].Stories?[0].Spreads?[0].Shots?[0]?.Media;
                // Uses the third entry of ValidImageTypes as the path part and the media item at
                // this page's position as the file name.
                string url = $"{media?.ImageBaseUrl}/{media?.ValidImageTypes[2]}{media?.MediaItems[position].FileName}";

                Activity.RunOnUiThread(() => Glide.With(CrossCurrentActivity.Current.Activity).Load(url).Into(ProductImage));
            }

            return view;
        }


        public override void OnStart()
        {
            base.OnStart();
        }
    }
}
