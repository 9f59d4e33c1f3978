/*
 * Backs a suggestion dropdown in which each entry is a keyword suggestion with the typed text
 * shown in bold. A sentinel entry at the end is drawn instead as a row of recommended products.
 * UpdateResults stores the typed text, the suggestion list and the products, and appends the
 * sentinel only when products exist. GetView then picks the layout for each entry. Suggestions is
 * set only by UpdateResults, so it must run before the list asks for Count or a view.
 */
using System;
using System.Collections.Generic;
using Android.Text;
using Android.Views;
using Android.Widget;
using NorviVio.Adapters.IntelligentRecommendation;
using NorviVio.Interfaces;
using TelmeZo.Extensions;
using TelmeZo.Messages;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using Plugin.CurrentActivity;
using TotalPlatformCommon.Shared;

namespace NorviVio.Adapters.KeywordSearch
{
    public class SearchSuggestionsResultsAdapter : BaseAdapter<string>
    {
        public List<string> Suggestions { get; private set; }
        public List<IRecommendedItem> RecommendedItems { get; set; }
        private IKeywordSearch keywordSearch;
        /// <summary>
        /// Sentinel string placed in Suggestions to mark where the recommended products row goes.
        /// </summary>
        private const string RecommmendedItemKey = "RecommendedItem";

        public override int Count => this.Suggestions.Count;

        public override bool HasStableIds => false;

        public string Keyword { get; set; } = "";

        public event EventHandler<string>
            ItemAutocompleteSelected;

        public override string this[int position] => this.Suggestions[position];

        readonly LayoutInflater inflator;

        public SearchSuggestionsResultsAdapter(Android.Content.Context context, IKeywordSearch keywordSearch)
        {
            inflator = context.GetSystemService("layout_inflater") as LayoutInflater;
            this.keywordSearch = keywordSearch;
        }


        /// <summary>
        /// convertView is not reused; every call inflates a new row.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (!Suggestions[position].Equals(RecommmendedItemKey))
            {
                return CreateSearchSuggestionItem(position, parent);
            }
			else
			{
				return CreateRecommendedItemsView(parent);
			}
        }

		private View CreateSearchSuggestionItem(int position, ViewGroup parent)
		{
			var view = inflator.Inflate(Resource.Layout.cell_search_suggestion, parent, false);
			view.FindViewById<Android.Widget.TextView>(Resource.Id.pdtcelltitletext).TextFormatted = GetFormattedString(Suggestions[position], Keyword);
			return view;
		}

		/// <summary>
		/// The frame holder sets up the whole row in its constructor, so only its ItemView is
		/// returned. The title puts the keyword in quotes after the recommended items title.
		/// </summary>
		private View CreateRecommendedItemsView(ViewGroup parent)
		{
			var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.cell_intelli_result, parent, false);
			var recommendedItemsTitle = KeywordSearchViewModel.RecommendedItemsTitle + " '" + this.Keyword.ToTitleCase() + "'";
			var rec = new IntelligentRecommendationsFrameViewHolder(view, RecommendedItems, TelmeZo.Enumerations.SourceContextType.KeywordSearch, recommendedItemsTitle, this.Keyword, this.keywordSearch);
			return rec.ItemView;
        }

        /// <summary>
        /// Finds the keyword case-insensitively by upper-casing both strings, then bolds it through
        /// HTML. The bold part is the keyword text, not the matched text of the suggestion.
        /// Example: suggestion "red dress" and keyword "dress" match at 4, giving "red " before the
        /// bold keyword and "" after it.
        /// </summary>
        protected ISpanned GetFormattedString(string suggestion, string keyword)
        {
            // An empty keyword matches at index 0, so the bold part is empty and the whole
            // suggestion follows it.
            var keywordIndex = suggestion.ToUpper().IndexOf(keyword.ToUpper(), comparisonType: StringComparison.Ordinal);
            if (keywordIndex > -1)
            {
                string startSubStr = suggestion.Substring(0, keywordIndex);
                string endSubStr = suggestion.Substring(keywordIndex + keyword.Length);

                if (keywordIndex > 0)
                {
                    if (suggestion[keywordIndex - 1] > '\0')
                    {
                        keyword = keyword.ToTitleCase();
                    }
                }
                else
                {
                    keyword = keyword.ToTitleCase();
                }

                return Html.FromHtml(startSubStr + "<b>" + keyword + "</b>" + endSubStr);
            }

            // With no match the suggestion is shown as is, still parsed as HTML.
            return Html.FromHtml(suggestion);
        }

        /// <summary>
        /// The given list is stored by reference, so the sentinel is added to the caller's list
        /// too.
        /// </summary>
        internal void UpdateResults(string text, List<string> searchResults, List<IRecommendedItem> recommendedItems)
        {
            this.Keyword = text;
            this.Suggestions = searchResults;
            this.RecommendedItems = recommendedItems;
            if (this.RecommendedItems?.Count > 0)
            {
                // Appended last, so the products row is always the final entry.
                this.Suggestions.Add(RecommmendedItemKey);
            }
        }

        /// <summary>
        /// Ids are just positions, which matches HasStableIds being false.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
    }
}
