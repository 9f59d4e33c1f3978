/*
 * Shows the country selector's rows, picking either the view model's search list or its flat list
 * with headers each time Rows is read. A row whose CountryCode is null is a header and gets the
 * label-only layout; other rows get the flag, name and selection indicator. A tap clears Selected
 * on the view model's lists, sets it on the tapped country, rebinds all rows and then calls the
 * listener.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using NorviVio.Activities;
using TelmeZo.Models.International;
using TelmeZo.ViewModels.International;

namespace NorviVio.Adapters.International
{
    /// <summary>
    /// Country list of the country selector. Rows come from the view model's flat list with group
    /// headers, or from its search list while a search term is typed; a header is a Country that
    /// holds only the group name. Tapping a country marks it as the only selected one and tells
    /// the listener.
    /// </summary>
    public class CountrySelectorAdapter : RecyclerView.Adapter
    {
        private const int HeaderViewType = 0;
        private const int CountryViewType = 1;

        private readonly CountrySelectorViewModel viewModel;
        private readonly ICountrySelectedListener listener;

        public CountrySelectorAdapter(CountrySelectorViewModel viewModel, ICountrySelectedListener listener)
        {
            this.viewModel = viewModel;
            this.listener = listener;
        }

        /// <summary>
        /// Rows is read again on every call, so ItemCount, view types and clicks follow
        /// IsSearchData as soon as it changes; a null search list counts as empty.
        /// </summary>
        private List<Country> Rows => viewModel.IsSearchData
            ? viewModel.CountriesSearchList ?? new List<Country>()
            : viewModel.CountriesFlatListWithHeaders;

        public override int ItemCount => Rows.Count;

        public override int GetItemViewType(int position) =>
            IsHeader(Rows.ElementAtOrDefault(position)) ? HeaderViewType : CountryViewType;

        /// <summary>
        /// A null row is not a header, so an out-of-range position binds as a country row with
        /// empty text.
        /// </summary>
        private static bool IsHeader(Country country) => country != null && country.CountryCode == null;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);
            if (viewType == HeaderViewType)
            {
                return new CountryHeaderViewHolder(inflater.Inflate(Resource.Layout.country_selector, parent, false));
            }

            return new CountryViewHolder(inflater.Inflate(Resource.Layout.country_item_layout, parent, false), OnCountryClick);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var country = Rows.ElementAtOrDefault(position);
            if (holder is CountryHeaderViewHolder header)
            {
                header.LabelTextView.Text = country?.Name;
            }
            else if (holder is CountryViewHolder row)
            {
                row.LabelTextView.Text = country?.Name;
                // Both the indicator and the view's Selected state come from the model flag, so
                // rebinding after a tap updates every row; Invisible keeps the indicator's space
                // in the layout.
                row.IndicatorImageView.Visibility = country?.Selected == true ? ViewStates.Visible : ViewStates.Invisible;
                row.ItemView.Selected = country?.Selected == true;
                if (!string.IsNullOrEmpty(country?.FlagImgUrl))
                {
                    Glide.With(row.ItemView.Context).Load(country.FlagImgUrl).Into(row.FlagImageView);
                }
            }
        }

        private void OnCountryClick(int position)
        {
            var country = Rows.ElementAtOrDefault(position);
            // Position -1 from an unbound holder gives null here, and headers cannot be selected,
            // so both kinds of tap are ignored.
            if (country == null || IsHeader(country))
            {
                return;
            }

            // The same country can sit in several lists (the "Selected" group, the search list),
            // so every list is cleared before the tapped one is marked.
            foreach (var c in viewModel.CountriesFlatListWithHeaders.Concat(viewModel.CountriesFlatList))
            {
                if (c != null)
                {
                    c.Selected = false;
                }
            }
            country.Selected = true;
            // All rows are rebound because the previously selected country may be anywhere in the
            // list.
            NotifyDataSetChanged();

            // The listener is called only after the new selection is stored, so it sees the new
            // selection in the view model's lists.
            listener?.CountrySelected();
        }
    }

    public class CountryHeaderViewHolder : RecyclerView.ViewHolder
    {
        public TextView LabelTextView { get; private set; }

        public CountryHeaderViewHolder(View itemView) : base(itemView)
        {
            LabelTextView = itemView.FindViewById<TextView>(Resource.Id.countryLabel);
        }
    }

    public class CountryViewHolder : RecyclerView.ViewHolder
    {
        public ImageView FlagImageView { get; private set; }
        public TextView LabelTextView { get; private set; }
        public ImageView IndicatorImageView { get; private set; }

        public CountryViewHolder(View itemView, System.Action<int> onClick) : base(itemView)
        {
            FlagImageView = itemView.FindViewById<ImageView>(Resource.Id.countryFlagImageView);
            LabelTextView = itemView.FindViewById<TextView>(Resource.Id.countryLabel);
            IndicatorImageView = itemView.FindViewById<ImageView>(Resource.Id.countrySelectorIndicatorImageView);
            // AdapterPosition is read when the row is tapped, so the handler gets the holder's
            // current row.
            itemView.Click += (s, e) => onClick(AdapterPosition);
        }
    }
}
