/*
 * Shows QuickFilter titles in a RecyclerView and turns a tap into a catalogue URL. Each holder
 * reports its layout position on click. QuickFilterView_OnClick looks up that filter and calls
 * QuickFilterCallback with a URL built from the catalogue service's base address and the filter's
 * FilterUrl. The callback has to be assigned before any item is tapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Animation;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using HtmlAgilityPack;
using NorviVio.Platform.Controls;
using TelmeZo.Enumerations;
using TelmeZo.Models;
using SearchType = TelmeZo.Enumerations.SearchType;

namespace NorviVio.Adapters.SearchResults
{
    public class QuickFiltersBarAdapter : RecyclerView.Adapter
    {
        public delegate void SelectedQuickFilterChangedHandler(QuickFilter selectedQuickFilter);

        public event SelectedQuickFilterChangedHandler SelectedQuickFilterChanged;
        public Action<string, QuickFilter> QuickFilterCallback;

        private QuickFilterViewHolder quickFilterViewHolder;

        /// <summary>
        /// This is a public field read directly by ItemCount, by binding and by clicks, so
        /// replacing or changing it affects the next bind or click.
        /// </summary>
        public List<QuickFilter> QuickFilters;

        public override int ItemCount => QuickFilters.Count;

        public QuickFiltersBarAdapter(List<QuickFilter> quickFilters) { QuickFilters = quickFilters; }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.QuickFilterView, parent,
                false);

            // This field is overwritten on each call, so it only refers to the most recently
            // created holder.
            quickFilterViewHolder = new QuickFilterViewHolder(itemView, QuickFilterView_OnClick);
            return quickFilterViewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as QuickFilterViewHolder;
            // ElementAtOrDefault gives null past the end, and the welvalin line would then throw.
            var quickFilter = QuickFilters.ElementAtOrDefault(position);

            viewHolder.QuickFilterView.Text  = quickFilter.Title;

            // Need to reset the paint flags as the first quick filter will always need to underline due to being
            // ScreenHistoryFilterDepartment  when opening a product from the search results page.
            // We only want to underline the first quick filter if the first quick filter is selected.
            holder.ItemView.FindViewById<TextViewWithCustomFont>(Resource.Id.quick_filter_text).PaintFlags =
                Android.Graphics.PaintFlags.NoFlags;
        }

        void QuickFilterView_OnClick(int position)
        {
            var quickFilter = QuickFilters.ElementAtOrDefault(position);

            // Every "/shop" in FilterUrl is removed and the rest is appended after "category"; for
            // example, "/shop/sale" becomes the base address followed by "category/sale".
            QuickFilterCallback($"{ClientSession.Current.catalogueService.BaseAddress}category{quickFilter.FilterUrl.Replace("/shop", "")}",
                quickFilter);
        }
    }


    public class QuickFilterViewHolder : RecyclerView.ViewHolder
    {
        private RelativeLayout Layout;
        public  TextViewWithCustomFont QuickFilterView;

        public QuickFilterViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            Layout          = itemView.FindViewById<RelativeLayout>(Resource.Id.quick_filter_layout);
            QuickFilterView = itemView.FindViewById<TextViewWithCustomFont>(Resource.Id.quick_filter_text);

            // LayoutPosition is read when the tap happens, so the reported index follows the
            // item's current place in the list.
            itemView.Click += (sender, e) => listener(base.LayoutPosition);
        }
    }
}
