/*
 * Shows one search result image as its own fragment. OnCreateView builds a ResizableImageView in
 * the given orientation, and Glide loads imageUrl into it through the current activity. A tap is
 * forwarded to the owning SearchResultView's SelectItem. All state comes from the four-argument
 * constructor; with the parameterless one the fields keep their defaults.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Bumptech.Glide;
using static TelmeZo.Helpers.Numerics;
using Plugin.CurrentActivity;
using TotalPlatformCommon.Android.Controls;
using TotalPlatformCommon.Shared.Enumerations;
using TargetOrientation = TelmeZo.Enumerations.Orientation;

namespace NorviVio.Fragments.SearchResults
{
    public class SearchResultImageFragment : Fragment
    {
        private int position;
        private string imageUrl;
        private readonly TargetOrientation imageOrientation;
        private ResizableImageView image;
        private Platform.Controls.SearchResultView parentSearchResultView;

        public SearchResultImageFragment()
        {
        }

        public SearchResultImageFragment(int position, string imageUrl, TargetOrientation imageOrientation, Platform.Controls.SearchResultView parentSearchResultView)
        {
            this.position = position;
            this.imageUrl = imageUrl;
            this.imageOrientation = imageOrientation;
            this.parentSearchResultView = parentSearchResultView;

            // A retained instance survives activity recreation, together with its constructor-set
            // fields, instead of being rebuilt through the parameterless constructor.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Each image view gets a random Id from Rand. Its height starts at 0, with full parent
            // width.
            image = new ResizableImageView(container.Context, imageOrientation)
            {
                Id = Rand.Next(),
                Tag = (Java.Lang.Object)"ColourwayImage",
                LayoutParameters = new RelativeLayout.LayoutParams(Android.Widget.RelativeLayout.LayoutParams.MatchParent, 0)
            };

            image.Click += OnClick;

            // Glide is tied to the current activity from CrossCurrentActivity, not to this
            // fragment.
            Glide.With(CrossCurrentActivity.Current.Activity).Load(imageUrl).Into(image);

            return image;
        }

        private void OnClick(object sender, EventArgs e)
        {
            // A fragment built without a parent view ignores taps.
            parentSearchResultView?.SelectItem();
        }
    }
}
