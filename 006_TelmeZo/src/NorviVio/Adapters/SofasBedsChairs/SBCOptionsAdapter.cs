/*
 * Drives an option list from SBCDataContext.Current.OptionSectionsFlattenedList, a flat sequence
 * that mixes header-style rows with selectable items. GetItemViewType picks a layout for each row
 * from the row's fields and the selected option's CellType. OnCreateViewHolder inflates the
 * matching holder, and OnBindViewHolder fills it through ISBCItemHolder.UpdateUI. Tapping a
 * selectable row reloads content by URL under the shared OptionIsLoading flag and restores the row
 * through a one-shot PropertyChanged handler. OptionFragmentDataSetObserver scrolls to the first
 * selected row whenever the data set changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using AndroidX.CardView.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Load.Resource.Drawable;
using NorviVio.Helpers;
using Android.Widget;
using Plugin.CurrentActivity;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Helpers;
using NorviVio.Platform;
using NorviVio.Platform.Controls;
using NorviVio.Platform.Enumerations;
using NorviVio.Platform.Interfaces;
using TelmeZo.ViewModels;
using TelmeZo.Extensions;
using TelmeZo.Models;
using TelmeZo.Models.SBChairs;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace NorviVio.Adapters.SofasBedsChairs
{
    public class OptionFragmentDataSetObserver : RecyclerView.AdapterDataObserver
    {
        RecyclerView recyclerView;
        RecyclerView.Adapter adapter;

        public OptionFragmentDataSetObserver(RecyclerView recyclerView)
        {
            this.recyclerView = recyclerView;
            // The adapter is read only once here, so it must already be set on the RecyclerView
            // when the observer is created.
            this.adapter = recyclerView.GetAdapter();
        }

        public override void OnChanged()
        {
            base.OnChanged();

            // Walks positions up to the adapter's count and stops at the first selected entry. For
            // example, if entries 0 to 2 are not selected and entry 3 is, it smooth-scrolls to 3.
            // If no entry is selected, nothing scrolls.
            for (int i = 0; i < adapter.ItemCount; i++)
            {
                if (SBCDataContext.Current.OptionSectionsFlattenedList.ElementAtOrDefault(i).Selected)
                {
                    recyclerView.SmoothScrollToPosition(i);
                    break;
                }
            }
        }
    }

    public class OptionsFragmentRecyclerAdapter : RecyclerView.Adapter, View.IOnClickListener
    {
        /// <summary>
        /// Returns 0 when there is no context or list, so the adapter shows an empty list instead
        /// of failing.
        /// </summary>
        public override int ItemCount => SBCDataContext.Current?.OptionSectionsFlattenedList?.Count() ?? 0;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);

            // Header, separator and fabric rows get no click listener; only Option rows and rows
            // in the default layout are tappable.
            switch (viewType)
            {
                case (int)CellType.HeadboardHeader:
                    return new SBCSectionHeaderViewHolder(inflater.Inflate(Resource.Layout.SBCHeadboardHeaderItem, parent, false));
                case (int)CellType.SectionSeparator:
                    return new SBCSectionHeaderViewHolder(inflater.Inflate(Resource.Layout.SBCSeparatorHeaderItem, parent, false));
                case (int)CellType.SectionHeader:
                    return new SBCSectionHeaderViewHolder(inflater.Inflate(Resource.Layout.SBCSectionHeaderItem, parent, false));
                case (int)CellType.FabricSectionHeader:
                    return new SBCSectionHeaderViewHolder(inflater.Inflate(Resource.Layout.SBCFabricSectionHeaderItem, parent, false));
                case (int)CellType.Fabric:
                    return new SBCFabricViewHolder(inflater.Inflate(Resource.Layout.SBCFabricHeaderItem, parent, false));
                case (int)CellType.Option:
                    {
                        var view = inflater.Inflate(Resource.Layout.SBCOptionsItem, parent, false);
                        var optionsViewHolder = new SBCBaseOptionViewHolder(view);
                        view.SetOnClickListener(this);
                        return optionsViewHolder;
                    }
                // Any other view type uses the dimensions layout, whose holder adds price,
                // dimensions and delivery text.
                default:
                    {
                        var view = inflater.Inflate(Resource.Layout.SBCDimensionsOptionsItem, parent, false);
                        var strikethroughViewHolder = new SBCDimensionsViewHolder(view);
                        view.SetOnClickListener(this);
                        return strikethroughViewHolder;
                    }
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewModel = SBCDataContext.Current?.OptionSectionsFlattenedList?.ElementAtOrDefault(position);
            var baseViewHolder = holder as ISBCItemHolder;
            // Recycled option holders are cleared first. The spinner stays visible only when the
            // holder's recorded LoadingPosition equals the position being bound, so the spinner
            // stays with the row that started the load.
            if (baseViewHolder is SBCBaseOptionViewHolder baseOptionViewHolder)
            {
                baseOptionViewHolder.ReleaseImage();
                if (baseOptionViewHolder.HasLoadingSpinner)
                {
                    baseOptionViewHolder.LoadingSpinnerView.Visibility = baseOptionViewHolder.LoadingPosition == position ? ViewStates.Visible : ViewStates.Invisible;
                }
            }
            // Rows past the end of the list, or bound with no context, are left as inflated.
            if (viewModel != null)
            {
                baseViewHolder.UpdateUI(SBCDataContext.Current?.OptionSectionsFlattenedList?.ElementAtOrDefault(position));
            }
        }

        public override int GetItemViewType(int position)
        {
            var viewModel = SBCDataContext.Current?.OptionSectionsFlattenedList?.ElementAtOrDefault(position);
            // A row with no delivery description, no image file and no swatch groups gets the
            // literal type 4 when the selected option's CellType is Fabric, and 3 otherwise. Every
            // other row takes the selected option's CellType.
            if (viewModel.DeliveryDesc == null && viewModel.ImageFileName == null)
            {
                if ((viewModel.SwatchGroups?.Count ?? 0) == 0)
                {
                    if (SBCDataContext.Current.SelectedOptionData.CellType == CellType.Fabric)
                    {
                        return 4;
                    }
                    return 3;
                }
            }
            return (int)SBCDataContext.Current.SelectedOptionData.CellType;
        }

        public void OnClick(View v)
        {
            var viewHolder = (SBCBaseOptionViewHolder)v.Tag;
            if (SBCDataContext.Current.OptionIsLoading == false)
            {
                SBCDataContext.Current.OptionIsLoading = true;

                // An already selected row loads nothing; the flag is simply cleared.
                if (viewHolder.SelectedIndicatorImageView.Visibility != ViewStates.Visible)
                {
                    // The spinner is added before SetLoadingSpinner(true), because that call finds
                    // the spinner view by id inside the item layout and records this row's
                    // position.
                    viewHolder.SBCOptionsItemConstraintLayout.AddWelvalinLoadingSpinnerInCentre(WelvalinLoadingSpinnerType.Default, false, 0, Resource.Color.ocean, 0, 0);
                    viewHolder.SetLoadingSpinner(true);
                    string url = SBCDataContext.Current.OptionSectionsFlattenedList.ElementAtOrDefault(viewHolder.AdapterPosition).Url;
                    SBCDataContext.Current?.UpdateContentWithURL(url, null, null);

                    // One-shot handler: on the first PropertyChanged for any property it removes
                    // the spinner and rebinds all rows. That rebind also reaches the scroll
                    // observer if one is registered. It then clears the flag, calls
                    // TrackSelectedOption and detaches itself.
                    PropertyChangedEventHandler handler = null;
                    handler = delegate {
                        viewHolder.SBCOptionsItemConstraintLayout.RemoveWelvalinLoadingSpinner();
                        viewHolder.SetLoadingSpinner(false);

                        NotifyDataSetChanged();
                        SBCDataContext.Current.OptionIsLoading = false;
                        SBCDataContext.Current.TrackSelectedOption();
                        SBCDataContext.Current.PropertyChanged -= handler;
                    };
                    SBCDataContext.Current.PropertyChanged += handler;
                }
                else
                {
                    SBCDataContext.Current.OptionIsLoading = false;
                }
            }
        }
    }

    /// <summary>
    /// Holder for a selectable row. It stores itself in the item view's Tag so click listeners can
    /// reach it, and it keeps the spinner state that is used when the row is rebound.
    /// </summary>
    public class SBCBaseOptionViewHolder : RecyclerView.ViewHolder, ISBCItemHolder
    {
        public ConstraintLayout SBCOptionsItemConstraintLayout;
        public TextView TitleTextView;
        public ImageView SelectedIndicatorImageView;
        public BaseWelvalinLoadingSpinnerView LoadingSpinnerView;

        public ImageView MainImageViewAsync { get; set; }
        public bool HasLoadingSpinner => LoadingSpinnerView != null;
        /// <summary>
        /// A value of -1 means no load is running from this holder; any other value is the adapter
        /// position recorded when the spinner appeared.
        /// </summary>
        public int LoadingPosition { get; private set; } = -1;

        public SBCBaseOptionViewHolder(View itemView) : base(itemView)
        {
            SBCOptionsItemConstraintLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.SBCOptionsItem);

            MainImageViewAsync = itemView.FindViewById<ImageView>(Resource.Id.image);
            TitleTextView = itemView.FindViewById<TextView>(Resource.Id.title);
            SelectedIndicatorImageView = itemView.FindViewById<ImageView>(Resource.Id.selectedIndicator);

            itemView.Tag = this;
        }

        public virtual void UpdateUI(ISBCBaseItem item)
        {
            if (item != null)
            {
                // Glide loads the image asynchronously into the image view, with the current
                // activity as its lifecycle owner.
                Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity).Load(item.ImageFileName)
                    .Into(MainImageViewAsync);
                TitleTextView.Text = item.Title;

                // Selected rows show the indicator and the strikethrough border. Unselected rows
                // hide the indicator and clear the background with resource 0, so a recycled view
                // does not keep the border.
                if (item.Selected)
                {
                    SelectedIndicatorImageView.Visibility = ViewStates.Visible;
                    SBCOptionsItemConstraintLayout.SetBackgroundResource(Resource.Drawable.sb_strikethrough_border);
                }
                else
                {
                    SelectedIndicatorImageView.Visibility = ViewStates.Invisible;
                    SBCOptionsItemConstraintLayout.SetBackgroundResource(0);
                }
            }
        }

        /// <summary>
        /// Drops the previous bitmap and sets the placeholder background. The base placeholder is
        /// 0, which clears the background, and subclasses may override GetPlaceHolderResource.
        /// </summary>
        public void ReleaseImage()
        {
            MainImageViewAsync.SetImageBitmap(null);
            MainImageViewAsync.SetBackgroundResource(GetPlaceHolderResource());
        }

        public virtual int GetPlaceHolderResource() => 0;

        public void SetLoadingSpinner(bool visible)
        {
            // LoadingPosition is set only when the spinner view is found; if the view is missing,
            // LoadingPosition keeps its previous value.
            if (visible)
            {
                LoadingSpinnerView = SBCOptionsItemConstraintLayout.FindViewById<BaseWelvalinLoadingSpinnerView>(Resource.Id.loadingSpinnerView);
                if (LoadingSpinnerView != null)
                {
                    LoadingPosition = AdapterPosition;
                }
            }
            else
            {
                LoadingPosition = -1;
                LoadingSpinnerView = null;
            }
        }
    }

    public class SBCDimensionsViewHolder : SBCBaseOptionViewHolder
    {
        public TextViewWithCustomFont PriceTextView;
        public TextViewWithCustomFont DimensionsTextView;
        public TextViewWithCustomFont DeliveryTextView;

        public SBCDimensionsViewHolder(View itemView) : base(itemView)
        {
            PriceTextView = itemView.FindViewById<TextViewWithCustomFont>(Resource.Id.price);
            DimensionsTextView = itemView.FindViewById<TextViewWithCustomFont>(Resource.Id.dimensions);
            DeliveryTextView = itemView.FindViewById<TextViewWithCustomFont>(Resource.Id.delivery);
        }

        public override void UpdateUI(ISBCBaseItem item)
        {
            base.UpdateUI(item);
            // Extra fields are filled only for SBCItem instances. The price is formatted with the
            // session's content-config currency, and the delivery text is DeliveryDesc followed by
            // a space and the translated word "Delivery".
            if (item != null && item is SBCItem)
            {
                var sbcItem = item as SBCItem;
                PriceTextView.Text = ClientSession.Current.ContentConfig.Currency.FormattedPrice(sbcItem.Price);
                DimensionsTextView.Text = sbcItem.FormattedDimension;
                DeliveryTextView.Text = item.DeliveryDesc + " " + "Delivery".Translate();
            }
        }
    }
}
