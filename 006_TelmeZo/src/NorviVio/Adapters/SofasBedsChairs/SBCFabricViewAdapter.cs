/*
 * Shows the swatches of one SwatchGroup and turns a tap on a swatch into a content reload. Binding
 * reuses SBCBaseOptionViewHolder for the image, title and selected state, and the first item gets
 * its own width and margin. A tap goes through the shared SBCDataContext: its OptionIsLoading flag
 * blocks further taps, UpdateContentWithURL starts the load, and a one-shot PropertyChanged
 * handler removes the spinner, rebinds the list and clears the flag.
 */
using System.ComponentModel;
using System.Linq;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using NorviVio.Platform.Enumerations;
using NorviVio.Platform.Interfaces;
using TelmeZo.ViewModels;
using TelmeZo.Extensions;
using TelmeZo.Models;
using TelmeZo.Models.SBChairs;
using TelmeZo.Services.Interfaces;
using Plugin.CurrentActivity;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace NorviVio.Adapters.SofasBedsChairs
{
    public class SBCFabricViewAdapter : RecyclerView.Adapter, View.IOnClickListener
    {
        private readonly IAnalyticsService _analyticsProvider;

        public SBCFabricViewAdapter()
        {
            _analyticsProvider = IoCContainer.Current.Resolve<IAnalyticsService>();
        }

        public SwatchGroup TargetSwatchGroup { get; set; }

        /// <summary>
        /// Reads Swatches with no null check, so TargetSwatchGroup has to be assigned before the
        /// list asks for its count.
        /// </summary>
        public override int ItemCount => TargetSwatchGroup.Swatches.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is SBCBaseOptionViewHolder sbcBaseOptionViewHolder)
            {
                // Only the first swatch gets explicit layout params here: 68 dp wide with a 12 dp
                // start margin, both converted to pixels for the device density.
                if (position == 0)
                {
                    var converterProvider = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();

                    var fabricSwatchLayoutParams = new ConstraintLayout.LayoutParams(ConstraintLayout.LayoutParams.WrapContent,
                        ConstraintLayout.LayoutParams.WrapContent)
                    {
                        Width = converterProvider.GetPixelFromDips(68),
                        MarginStart = converterProvider.GetPixelFromDips(12)
                    };
                    sbcBaseOptionViewHolder.SBCOptionsItemConstraintLayout.LayoutParameters = fabricSwatchLayoutParams;
                }

                // Clears the recycled holder's old bitmap before UpdateUI starts loading the new
                // swatch image.
                sbcBaseOptionViewHolder.ReleaseImage();
                sbcBaseOptionViewHolder.UpdateUI(TargetSwatchGroup.Swatches.ElementAtOrDefault(position));
            }
        }

        public void OnClick(View v)
        {
            // The cast works because SBCBaseOptionViewHolder stores itself in the item view's Tag.
            var viewHolder = (SBCBaseOptionViewHolder)v.Tag;

            // OptionIsLoading is shared with the options adapter through SBCDataContext.Current,
            // so a tap is ignored while any option or swatch load is running.
            if (SBCDataContext.Current.OptionIsLoading == false)
            {
                SBCDataContext.Current.OptionIsLoading = true;

                // A visible indicator marks the swatch that is already selected; tapping it loads
                // nothing and just clears the flag.
                if (viewHolder.SelectedIndicatorImageView.Visibility != ViewStates.Visible)
                {
                    viewHolder.SBCOptionsItemConstraintLayout.AddWelvalinLoadingSpinnerConstrainToCenterOf(
                        viewHolder.MainImageViewAsync,
                        WelvalinLoadingSpinnerType.Default, false, 0, Resource.Color.ocean, 0, 2);
                    viewHolder.SetLoadingSpinner(true);
                    string url = TargetSwatchGroup.Swatches.ElementAtOrDefault(viewHolder.AdapterPosition).Url;

                    SBCDataContext.Current?.UpdateContentWithURL(url, null, null);
                    // The handler starts as null so the delegate can refer to itself and
                    // unsubscribe. It runs on the first PropertyChanged for any property, removes
                    // the spinner, rebinds every row so the new selection shows, and then clears
                    // the loading flag.
                    PropertyChangedEventHandler handler = null;
                    handler = delegate {
                        viewHolder.SBCOptionsItemConstraintLayout.RemoveWelvalinLoadingSpinner();
                        viewHolder.SetLoadingSpinner(false);
                        NotifyDataSetChanged();

                        SBCDataContext.Current.OptionIsLoading = false;
                        SBCDataContext.Current.PropertyChanged -= handler;
                    };
                    SBCDataContext.Current.PropertyChanged += handler;
                }
                else
                {
                    SBCDataContext.Current.OptionIsLoading = false;
                }
            }

            // Sent on every tap, outside the loading check, with the title of the swatch at the
            // tapped position.
            _analyticsProvider.SendEventToFirebase("sofa", "pdp_sofa_fabric_option", TargetSwatchGroup.Swatches.ElementAtOrDefault(viewHolder.AdapterPosition).Title);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.SBCFabricItem, parent, false);
            var fabricViewHolder = new SBCFabricSwatchViewHolder(itemView);
            itemView.SetOnClickListener(this);
            return fabricViewHolder;
        }
    }
}
