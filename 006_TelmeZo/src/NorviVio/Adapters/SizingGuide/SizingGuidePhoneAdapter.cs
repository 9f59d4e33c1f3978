/*
 * Top-level adapter for the sizing guide screen: each entry in the view model's element list
 * becomes one item, and its ElementType picks the layout and holder. Because the view type equals
 * the position, OnCreateViewHolder can look the element up by index. Several pieces of state are
 * shared and set while holders are created: the controls element records its index and the
 * starting MeasurementKey, and the table element later reads them. The controls holder's callbacks
 * either change MeasurementKey and redraw everything, or smooth-scroll the outer list to an
 * element. A missing element or an unhandled type falls back to the error notification.
 */
using Android.App;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using TotalPlatformCommon.Shared.Models.Styles;
using TelmeZo.ViewModels;
using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using NorviVio.Platform.Controls;
using TotalPlatformCommon.Shared.Providers;
using System.Linq;

namespace NorviVio.Adapters.SizingGuide
{
    public class SizingGuidePhoneAdapter : RecyclerView.Adapter
    {
        private readonly IAndroidViewStyleApplicator viewStyleApplicator;
        private readonly IAndroidLabelStyleApplicator labelStyleApplicator;
        private readonly IControlStyleProvider styleProvider;
        private readonly IStringProvider stringProvider;
        private readonly IValueProvider valueProvider;

        SizingGuideViewModel SizingGuideViewModel;
        /// <summary>
        /// Must be assigned from outside for the scroll-to callback to move anything; while it is
        /// null, the null-conditional calls do nothing.
        /// </summary>
        public RecyclerView SizingGuideRecyclerView;

        RecyclerView.SmoothScroller smoothScroller;

        /// <summary>
        /// Any null along the chain gives zero items rather than an exception.
        /// </summary>
        public override int ItemCount => SizingGuideViewModel?.sizeGuideElementList?.Elements?.Count ?? 0;

        public string MeasurementKey { get; set; }
        /// <summary>
        /// Index of the controls element in the element list; the table case reads its switches
        /// through this index.
        /// </summary>
        public int SwitchDataElement { get; set; }
        /// <summary>
        /// Index of the switch whose title becomes MeasurementKey for tables; it starts at 0 and is
        /// only ever overwritten.
        /// </summary>
        public int SelectedSwitch { get; set; }

        public SizingGuidePhoneAdapter(SizingGuideViewModel SizingGuideViewModel, Activity activity,
            IAndroidViewStyleApplicator viewStyleApplicator, IAndroidLabelStyleApplicator labelStyleApplicator, IStringProvider stringProvider, IValueProvider valueProvider, IControlStyleProvider styleProvider)
        {
            this.viewStyleApplicator = viewStyleApplicator;
            this.labelStyleApplicator = labelStyleApplicator;
            this.styleProvider = styleProvider;
            this.stringProvider = stringProvider;
            this.valueProvider = valueProvider;
            this.SizingGuideViewModel = SizingGuideViewModel;
            smoothScroller = new RecyclerViewSmoothScroller(activity);
        }

        /// <summary>
        /// Returning the position gives every item its own view type, so holders are never reused
        /// across positions and OnCreateViewHolder receives the position as viewType.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // ElementAtOrDefault yields null for an index out of range, and a null ElementType
            // matches no case, so the error view after the switch is used.
            var element = SizingGuideViewModel?.sizeGuideElementList?.Elements?.ElementAtOrDefault(viewType);
            
            switch (element?.ElementType)
            {
                case SizingGuideElementType.SizingGuideHeaderImageElement:
                    View SizingGuideHeroImageView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.SizingGuideHeroImage, parent, false);
                    return new SizingGuideHeroImageViewHolder(SizingGuideHeroImageView, element?.Logo?.ImageUrl, element?.Logo?.BackgroundColour);

                case SizingGuideElementType.SizingGuideControlsElement:
                    View SizingGuideControlView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.SizingGuideControlsContainer, parent, false);
                    SwitchDataElement = viewType;
                    // Starts with the first switch's title, which is null when there are no
                    // switches.
                    MeasurementKey = element.Switches?.ElementAtOrDefault(0)?.Title;
                    return new SizingGuideControlsViewHolder(SizingGuideControlView, SizingGuideViewModel, viewType,
                        (obj) =>
                        {
                            // Selecting a switch stores its title and rebinds every item;
                            // OnBindViewHolder then rebuilds the table rows with the new key.
                            MeasurementKey = obj.Title;
                            NotifyDataSetChanged();
                        },
                        (obj) =>
                        {
                            if (smoothScroller != null)
                            {
                                // Target index comes from the view model's lookup by the object's
                                // Url and defaults to 0 when any part is null.
                                smoothScroller.TargetPosition = SizingGuideViewModel?.GetCellToScrollTo(obj?.Url) ?? 0;
                                SizingGuideRecyclerView?.GetLayoutManager()?.StartSmoothScroll(smoothScroller);
                            }
                            else
                            {
                                // Used only if no custom smooth scroller exists; it scrolls to the
                                // same target position through the RecyclerView's own method.
                                SizingGuideRecyclerView?.SmoothScrollToPosition(SizingGuideViewModel?.GetCellToScrollTo(obj?.Url) ?? 0);
                            }
                        });

                case SizingGuideElementType.SizingGuideTableElement:
                    // Relies on the controls element having been created before this one; when
                    // switches is null, no switch is read.
                    var switches = SizingGuideViewModel?.sizeGuideElementList?.Elements?.ElementAtOrDefault(SwitchDataElement)?.Switches;
                    // Keeps the last switch marked Selected: if switches 1 and 2 are both
                    // selected, SelectedSwitch ends at 2; if none is selected, it keeps its
                    // previous value.
                    for (int count = 0; count < (switches?.Count ?? 0); count++)
                    {
                        if(SizingGuideViewModel.sizeGuideElementList.Elements.ElementAtOrDefault(SwitchDataElement).Switches.ElementAtOrDefault(count).Selected)
                        {
                            SelectedSwitch = count;
                        }
                    }

                    // The key is the selected switch's title, or null if the switches or that
                    // index are missing; each cell lookup then finds no value.
                    MeasurementKey = SizingGuideViewModel?.sizeGuideElementList?.Elements?.ElementAtOrDefault(SwitchDataElement)?.Switches?.ElementAtOrDefault(SelectedSwitch)?.Title;
                    View SizingGuideTableView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.SizingGuideTableContainer, parent, false);
                    // The new table holder builds its rows right away with the key chosen above.
                    return new SizingGuideMeasurementsViewHolder(SizingGuideTableView, element?.sizeGuideTables, MeasurementKey, viewStyleApplicator, labelStyleApplicator, stringProvider, valueProvider);

                case SizingGuideElementType.SizingGuideHowToMeasureElement:
                    View SizingGuideMeasureContainerView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.SizingGuideMeasureContainer, parent, false);
                    return new SizingGuideHowToMeasureViewHolder(SizingGuideMeasureContainerView, SizingGuideViewModel?.MeasureInstructions, labelStyleApplicator, viewStyleApplicator, styleProvider);

                case SizingGuideElementType.SizingGuideErrorAlert:
                    View SizingGuideErrorView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Notification, parent, false);
                    return new SizingGuideNotificationViewHolder(SizingGuideErrorView);
            }
            // Reached when the element is missing or its type has no case above.
            View SizingGuideErrorAlertView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Notification, parent, false);
            return new SizingGuideNotificationViewHolder(SizingGuideErrorAlertView);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // GetItemViewType returns the position unchanged, so this looks up the same element
            // OnCreateViewHolder used.
            var element = SizingGuideViewModel?.sizeGuideElementList?.Elements?.ElementAtOrDefault(GetItemViewType(position));

            // Only table holders are refreshed on bind; every other holder keeps what was set when
            // it was created.
            if(element.ElementType == SizingGuideElementType.SizingGuideTableElement)
            {
                (holder as SizingGuideMeasurementsViewHolder).ReloadRecycler(MeasurementKey);
            }
        }
    }
}
