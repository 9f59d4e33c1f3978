/*
 * A carousel entry for one spread. Its values are fixed at construction, apart from the collection
 * URL and spread, which can be set later. Changing Selected raises SelectedChanged only when the
 * state really changes. The async method fetches the associated spread's page through the current
 * session's catalogue service and keeps the result privately.
 */
using TelmeZo.Enumerations;
using System;
using System.Threading.Tasks;

namespace TelmeZo.Models
{
    public class SpreadCarouselItem
    {
        private Content spreadContent;

        /// <summary>
        /// The selected flag is written to the backing field, so building an item never raises
        /// SelectedChanged.
        /// </summary>
        public SpreadCarouselItem(ItemType type, NavigationPage navigationPage, string deptUrl, string url, string thumbUrl, string imageUrl,
          string collectionUrl, bool selected, string collectionName, string storyName, Spread associatedSpread)
        {
            Type = type;
            NavigationPage = navigationPage;
            Url = url;
            ThumbUrl = thumbUrl;
            DeptUrl = deptUrl;
            ImageUrl = imageUrl;
            _selected = selected;
            CollectionName = collectionName;
            StoryName = storyName;
            CollectionUrl = collectionUrl;
            AssociatedSpread = associatedSpread;
        }
        
        public ItemType Type { get; private set; }
        public string DeptUrl { get; private set; }

        public string Url { get; private set; }

        public string ThumbUrl { get; private set; }

        public string ImageUrl { get; private set; }

        public string CollectionName { get; private set; }

        public string StoryName { get; private set; }

        public string CollectionUrl { get; set; }

        public Spread AssociatedSpread { get; set; }

        private bool _selected;

        public event SelectedChangedHandler SelectedChanged;

        public bool Selected
        {
            get { return _selected; }
            // Handlers run only when the value differs from the current one, so setting the same
            // value twice raises the event once at most.
            set
            {
                bool isSelectionStateChanged = (value != _selected);
                _selected = value;
                if (isSelectionStateChanged && SelectedChanged != null)
                {
                    SelectedChanged();
                }
            }
        }

        public NavigationPage NavigationPage { get; private set; }

        /// <summary>
        /// AssociatedSpread and ClientSession.Current must be non-null when this runs. The fetched
        /// content is kept in spreadContent.
        /// </summary>
        public async Task GetSpreadPageContentForNavigationPage(NavigationPage page)
        {
            spreadContent = await ClientSession.Current.catalogueService.GetSpreadPageAsync(AssociatedSpread.Url);
        }

        /// <summary>
        /// The handler takes no arguments, so subscribers read Selected themselves to learn the new
        /// state.
        /// </summary>
        public delegate void SelectedChangedHandler();
    }
}
