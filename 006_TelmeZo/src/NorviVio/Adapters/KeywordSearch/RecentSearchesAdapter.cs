/*
 * Fills a list of recent searches, each row showing the search term in title case and a close
 * icon. Rows are reused through a SearchItemViewHolder kept in the view's Tag. Each row's position
 * is stored in its close icon's Tag, so DeleteActionHandler can map a tap back to its entry and
 * raise ItemDelete.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using TelmeZo;
using TelmeZo.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using TotalPlatformCommon.Shared;

namespace NorviVio.Adapters.KeywordSearch
{
    public class RecentSearchesAdapter : BaseAdapter<RecentSearch>
    {
        private LayoutInflater inflator;

        public event EventHandler<RecentSearch> ItemDelete;

        public override RecentSearch this[int position]
        {
            get
            {
                return this.RecentSearches[position];
            }
        }

        public Bitmap HistoryIconImage { get; private set; }
        public Bitmap CloseIconImage { get; private set; }

        /// <summary>
        /// The caller's list is held by reference, so later edits to it change what Count, the
        /// indexer and the delete lookup see.
        /// </summary>
        public List<RecentSearch> RecentSearches;

        public RecentSearchesAdapter(Context context, List<RecentSearch> recentSearches)
        {
            this.RecentSearches = recentSearches;
            this.inflator = context.GetSystemService("layout_inflater") as LayoutInflater;

            this.HistoryIconImage = (IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.SupportProviders.ISvgProvider>()
                .GetSvgImage("HistoryGrey", 40, 40, TelmeZo.Enumerations.UnitType.Dp) as NGraphics.BitmapImage).Bitmap;

            this.CloseIconImage = (IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.SupportProviders.ISvgProvider>()
                .GetSvgImage("CloseIconGrey", 40, 40, TelmeZo.Enumerations.UnitType.Dp) as NGraphics.BitmapImage).Bitmap;
        }

        public override int Count => RecentSearches?.Count ?? 0;

        public override bool HasStableIds => false;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;
            SearchItemViewHolder viewholder = null;
            if (view != null)
                viewholder = view.Tag as SearchItemViewHolder;
            if (viewholder == null)
            {
                view = this.inflator.Inflate(Resource.Layout.KeywordSearchSuggestionItem, parent, false);
                viewholder = new SearchItemViewHolder();
                // This records only the row the holder was first created for and is not updated
                // when the view is reused.
                viewholder.position = position;
                viewholder.titleView = view.FindViewById<TextView>(Resource.Id.SuggestionTitle);
                viewholder.historyIcon = view.FindViewById<ImageView>(Resource.Id.History);
                viewholder.closeIcon = view.FindViewById<ImageView>(Resource.Id.CloseIconImageButton);
                view.Tag = viewholder;
            }
            // ElementAtOrDefault gives null for a position past the end, which leaves the title
            // null instead of throwing.
            var item = this.RecentSearches?.ElementAtOrDefault(position);
            viewholder.titleView.Text = item?.SearchTerm.ToTitleCase();
            viewholder?.closeIcon.SetImageBitmap(this.CloseIconImage);
            // The icon has no other link to its row, so the position is rewritten on every bind
            // because recycled rows move.
            viewholder.closeIcon.Tag = position;
            // Removing before adding keeps a recycled icon subscribed once, so one tap raises one
            // ItemDelete.
            viewholder.closeIcon.Click -= this.DeleteActionHandler;
            viewholder.closeIcon.Click += this.DeleteActionHandler;
            return view;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public void DeleteActionHandler(object sender, EventArgs e)
        {
            ImageView imageButton = sender as ImageView;
            if (imageButton != null)
            {
                // Tag holds the boxed int set in GetView and is read back through its string form;
                // a failed parse leaves position at 0.
                int.TryParse(imageButton.Tag.ToString(), out int position);
                // A row bound before the list shrank is ignored here; for example, position 5 in a
                // 3-item list raises nothing.
                if (position >= 0 && position < RecentSearches.Count())
                {
                    var item = this.RecentSearches?.ElementAtOrDefault(position);
                    if (item != null)
                    {
                        // The adapter only reports the item; it never removes the item from
                        // RecentSearches itself.
                        ItemDelete?.Invoke(this, item);
                    }
                }
            }
        }
    }

    /// <summary>
    /// It derives from Java.Lang.Object so it can be stored in a View's Tag.
    /// </summary>
    public class SearchItemViewHolder : Java.Lang.Object
    {
        public int position { get; set; }
        public TextView titleView { get; set; }
        public ImageView historyIcon { get; set; }
        public ImageView closeIcon { get; set; }
    }
}
