/*
 * Lists the categories of SearchCategoryDepartment in a RecyclerView, and picks each row's view
 * type by parsing the category's NavType string as a NavigationItemType. Divider rows use the
 * divider layout, and every other type uses the plain category layout. Every holder receives
 * OnCategoryLinkClicked, which reports a tapped link to analytics and publishes its ApiUrl in a
 * CategorySelectedMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Platform.Controls;
using TelmeZo;
using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Providers;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;

namespace NorviVio.Adapters.SearchCategories
{
    public class SearchCategoriesAdapter : RecyclerView.Adapter
    {
        public Department SearchCategoryDepartment { get; set; }

        /// <summary>
        /// Yields 0 when the department or its categories are null, so no rows are requested.
        /// </summary>
        public override int ItemCount => SearchCategoryDepartment?.Categories?.Count() ?? 0;

        public override int GetItemViewType(int position)
        {
            var category = SearchCategoryDepartment?.Categories?.ElementAt(position);
            // Enum.Parse here is case-sensitive and throws when NavType is not a member name of
            // NavigationItemType.
            return (int) (NavigationItemType) Enum.Parse(typeof(NavigationItemType), category.NavType);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var category = SearchCategoryDepartment.Categories[position];
            var viewHolder = holder as SearchCategoriesViewHolder;
            
            viewHolder.SetCategory(category);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemViewType = (NavigationItemType) viewType;

            var layout = itemViewType == (NavigationItemType
                                             .Divider)
                ? Resource.Layout.CustomSearchCategoryDividerView
                : Resource.Layout.CustomSearchCategoryView;

            var itemView = LayoutInflater.From(parent.Context).Inflate(layout, parent, false);

            return new SearchCategoriesViewHolder(itemView, itemViewType, OnCategoryLinkClicked);
        }

        private void OnCategoryLinkClicked(Category category)
        {
            // The lowercase comparison accepts any casing of "link"; other types return before
            // anything is logged or published.
            if (category.NavType.ToLower() != "link") return;

            var analyticsDictionary = new Dictionary<string, string>();
            analyticsDictionary.Add("Department", SearchCategoryDepartment.Name);
            analyticsDictionary.Add("Collection", category.Name);
            Analytics.TagEvent("Navigation", "Category Link Selected", analyticsDictionary);

            // Subscribers to CategorySelectedMessage receive the category's ApiUrl; the returned
            // task is not awaited here.
            MessageHub.Current.PublishAsync(new CategorySelectedMessage(category.ApiUrl));
        }
    }
}
