using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NorviVio.Fragments.SearchResults;
using NorviVio.Platform.Controls;
using TelmeZo;
using TelmeZo.ViewModels;

namespace NorviVio.Adapters.SearchResults
{
    /// <summary>
    /// Product tiles of a search results grid. The results come in pages; the tiles run through
    /// the loaded pages in order, and binding the last tile asks the view model for the next page
    /// while one is left.
    /// </summary>
    public class SearchResultsAdapter : RecyclerView.Adapter
    {
        private readonly Context context;
        private readonly SearchResultsBaseFragment fragment;

        public SearchViewModel SearchViewModel { get; set; }

        public SearchResultsAdapter(Context context, SearchResultsBaseFragment fragment)
        {
            this.context = context;
            this.fragment = fragment;
            SearchViewModel = fragment.ViewModel;
        }

        /// <summary>
        /// Tiles of the pages loaded so far, counted up to the first page not yet loaded, because a
        /// tile's position is split into a page and an index within it.
        /// </summary>
        public override int ItemCount =>
            SearchViewModel?.SearchResults?.TakeWhile(p => p.loaded).Sum(p => p.items?.Count ?? 0) ?? 0;

        private bool HasPagesToLoad => SearchViewModel?.SearchResults?.Any(p => !p.loaded) == true;

        public override long GetItemId(int position) => position;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var imageOrientation = context.Resources.Configuration.Orientation == Orientation.Landscape
                ? TelmeZo.Enumerations.Orientation.Landscape
                : TelmeZo.Enumerations.Orientation.Portrait;

            return new SearchResultViewHolder(new SearchResultView(context, imageOrientation, fragment.isSBC));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var searchResultView = ((SearchResultViewHolder)holder).SearchResultView;
            searchResultView.LoadItem(SearchViewModel, position);

            if (position == ItemCount - 1 && HasPagesToLoad)
            {
                SearchViewModel.LoadMoreItems().FireAndForget(null, nameof(OnBindViewHolder));
            }
        }
    }

    public class SearchResultViewHolder : RecyclerView.ViewHolder
    {
        public SearchResultView SearchResultView { get; private set; }

        public SearchResultViewHolder(SearchResultView itemView) : base(itemView)
        {
            SearchResultView = itemView;
        }
    }
}
