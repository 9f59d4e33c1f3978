/*
 * Binds one Category to a custom-font text view and passes taps on Link rows to a callback
 * supplied by the adapter. The font is chosen once, from the view type given at construction. The
 * bound category changes with each SetCategory call as the holder is reused.
 */
using System;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NorviVio.Platform.Controls;
using TelmeZo.Enumerations;
using TotalPlatformCommon.Shared.Models;

namespace NorviVio.Adapters.SearchCategories
{
    /// <summary>
    /// A single category row. Only Link rows respond to taps, and Header rows use the medium font.
    /// </summary>
    public class SearchCategoriesViewHolder : RecyclerView.ViewHolder
    {
        private Category _category;

        private TextViewWithCustomFont _searchCategoryView;

        private Action<Category>      _onCategoryLinkClicked;
        private NavigationItemType _viewItemType;

        /// <summary>
        /// The Android runtime uses this constructor to wrap an existing Java peer; no view lookup
        /// or click wiring happens here.
        /// </summary>
        protected SearchCategoriesViewHolder(IntPtr javaReference, JniHandleOwnership transfer) :
            base(javaReference, transfer)
        {
        }

        public SearchCategoriesViewHolder(View itemView, NavigationItemType viewItemType, Action<Category> onCategoryLinkClicked) : base(itemView)
        {
            _viewItemType = viewItemType;
            _searchCategoryView = itemView.FindViewById<TextViewWithCustomFont>(Resource.Id.searchCategoriesCategoryTextView);

            // When the layout has no view with this id, neither the click handler nor the callback
            // is set.
            if (_searchCategoryView != null)
            {
                _searchCategoryView.Click += SearchCategoryView_Click;
                _searchCategoryView.SetCustomFont(_viewItemType == NavigationItemType.Header
                    ? "Fonts/AzoSans-Medium.otf"
                    : "Fonts/AzoSans-Thin.otf");
                
                _onCategoryLinkClicked = onCategoryLinkClicked;
            }
        }

        private void SearchCategoryView_Click(object sender, EventArgs e)
        {
            if (_viewItemType == NavigationItemType.Link)
            {
                // Reports whichever category SetCategory bound last, so a reused holder reports
                // its current row.
                _onCategoryLinkClicked(_category);
            }
        }

        public void SetCategory(Category value)
        {
            _category = value;

            // Divider rows keep whatever text the layout already had; this comparison is
            // case-sensitive.
            if (_category.NavType != "Divider")
            {
                // For example, "$Sale" and ".Sale" both display as "Sale"; only the first
                // character is removed.
                if (_category.Name.StartsWith("$") || _category.Name.StartsWith("."))
                {
                    // Strip the prefix of dynamic categories.
                    _searchCategoryView.Text = _category.Name.Substring(1);
                }
                else
                {
                    _searchCategoryView.Text = _category.Name;
                }
            }
        }
    }
}
