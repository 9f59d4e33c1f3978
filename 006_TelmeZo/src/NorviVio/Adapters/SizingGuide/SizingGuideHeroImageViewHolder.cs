/*
 * Shows the size guide hero image. When a URL is given, Glide loads it into the layout's resizable
 * image view, the view becomes visible once the load succeeds, and it gets a background colour
 * parsed from a hex string. Without a URL, the view is hidden and cleared.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Bumptech.Glide;
using NorviVio.Helpers;
using TelmeZo.Models.SizeGuide;
using TotalPlatformCommon.Android.Controls;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using static AndroidX.ConstraintLayout.Widget.Constraints;
using AndroidX.RecyclerView.Widget;

namespace NorviVio.Adapters.SizingGuide
{
    public class SizingGuideHeroImageViewHolder : RecyclerView.ViewHolder
    {
        #region PRIVATE VARIABLES

        private View parent;
        private ResizableImageView heroimageView;

        #endregion

        #region CONSTRUCTOR

        public SizingGuideHeroImageViewHolder(View parent, string imageURL, string backgroundColor) : base(parent)
        {
            this.parent = parent;

            heroimageView = parent.FindViewById<ResizableImageView>(Resource.Id.sizingGuideHeroImageView);
            CreateImageView(imageURL, backgroundColor);
        }

        #endregion

        #region PRIVATE METHODS

        private void CreateImageView(string imageURL, string backgroundColor)
        {
            if (imageURL != null)
            {


                var generic = new GenericGlideRequestListener();
                generic.SuccesAction = () =>
                {
                    heroimageView.Visibility = ViewStates.Visible;
                };
                generic.FailedAction = () =>
                {
                };

                Glide
                   .With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity)
                   .Load(imageURL)
                   .Listener(generic)
                   .Into(heroimageView);

                // The colour is applied only when there is an image URL; GenerateSixStringHex
                // turns the raw hex into a form that Color.ParseColor accepts.
                heroimageView.SetBackgroundColor(Color.ParseColor(GenerateSixStringHex(backgroundColor)));
            }
            else
            {
                // Gone rather than invisible, so the row takes up no space when there is no image.
                heroimageView.Visibility = ViewStates.Gone;
                heroimageView.SetImageResource(Android.Resource.Color.Transparent);
            }

        }

        /// <summary>
        /// Takes a hex colour without its leading '#'. Null gives white. A three-character short
        /// form doubles each character, so "f0a" becomes "#ff00aa". Any other length is only
        /// prefixed, so "1a2b3c" becomes "#1a2b3c".
        /// </summary>
        private string GenerateSixStringHex(string Hex)
        {
            if (Hex == null)
                return "#FFFFFF";

            if (Hex.Length == 3)
            {
                string hex = "#";
                foreach (char c in Hex)
                {
                    hex += $"{c}{c}";
                }

                return hex;
            }

            return "#" + Hex;
        }

        #endregion
    }
}
