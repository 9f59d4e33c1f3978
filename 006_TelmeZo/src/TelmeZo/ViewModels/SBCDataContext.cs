using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TelmeZo.Models.SBChairs;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Messages;

namespace TelmeZo.ViewModels
{
    /// <summary>
    /// The sofa / bed / chair being configured, shared by its product page and option screens.
    /// Content is the configuration the back end answered for CurrentUrl with the chosen sort and
    /// availability filters; each change of it raises PropertyChanged("Content").
    /// </summary>
    public class SBCDataContext : INotifyPropertyChanged
    {
        private const string AnalyticsCategory = "Sofas, Beds & Chairs";

        private static SBCDataContext current;
        public static SBCDataContext Current => current ?? (current = new SBCDataContext());

        public event PropertyChangedEventHandler PropertyChanged;

        private SBCData content;
        public SBCData Content
        {
            get => content;
            private set
            {
                content = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Content)));
            }
        }

        /// <summary>
        /// Set while an option the user picked is being loaded, so a second pick waits.
        /// </summary>
        public bool OptionIsLoading { get; set; }

        /// <summary>
        /// The row of Content.Options the user opened.
        /// </summary>
        public int SelectedOptionIndex { get; set; }

        public Options SelectedOptionData => Content?.Options?.ElementAtOrDefault(SelectedOptionIndex);

        /// <summary>
        /// The sections of the opened option as one list: each section's title row (an item with
        /// only a Title) followed by its items.
        /// </summary>
        public List<SBCItem> OptionSectionsFlattenedList => SelectedOptionData?.OptionSections?
            .SelectMany(section => new[] { new SBCItem { Title = section.Title } }.Concat(section.Items ?? new List<SBCItem>()))
            .ToList();

        /// <summary>
        /// Loads the configuration at url. A sort or availability filter given here replaces the
        /// one chosen before; null keeps it (Content's SortFilterUrl / AvailabilityFilterUrl).
        /// PropertyChanged("Content") is raised also when the load fails, with Content unchanged.
        /// </summary>
        public async Task UpdateContentWithURL(string url, string sortFilter = null, string availabilityFilter = null)
        {
            var sortFilterUrl = sortFilter ?? Content?.SortFilterUrl;
            var availabilityFilterUrl = availabilityFilter ?? Content?.AvailabilityFilterUrl;
            var requestUrl = AddFilter(AddFilter(url, sortFilterUrl), availabilityFilterUrl);

            var contentTask = IoCContainer.Current.Resolve<ICatalogueService>().GetSBCContent(requestUrl);
            await TaskRunner.RunSafe(contentTask);

            var response = contentTask.IsCompleted && !contentTask.IsFaulted ? contentTask.Result : null;
            if (response?.SofaData == null)
            {
                Content = Content;
                return;
            }

            var newContent = response.SofaData;
            newContent.SortOptions = newContent.SortOptions ?? response.SortOptions;
            newContent.FilterOptions = newContent.FilterOptions ?? response.FilterOptions;
            newContent.Currency = newContent.Currency ?? response.Currency;
            newContent.CurrentUrl = url;
            newContent.SortFilterUrl = sortFilterUrl;
            newContent.AvailabilityFilterUrl = availabilityFilterUrl;
            Content = newContent;
        }

        /// <summary>
        /// Puts the configured item (with the item linked to it) in the bag.
        /// </summary>
        public void AddToBag()
        {
            var item = Content?.SelectedItem;
            if (item == null)
            {
                return;
            }

            MessageHub.Current.PublishAsync(new AddToBagMessage(item.ItemNumber, item.OptionCode, false, 1, item.LinkedItemNumber, item.LinkedOptionCode,
                SourceContextType.SBCPdp, null, Content.CurrentUrl));
        }

        /// <summary>
        /// Puts a swatch of the chosen fabric in the bag.
        /// </summary>
        public void OrderSwatch()
        {
            var item = Content?.SelectedItem;
            if (item == null)
            {
                return;
            }

            MessageHub.Current.PublishAsync(new AddToBagMessage(item.SwatchItemNumber.ToString(), item.SwatchOptionCode, false, 1, null, null,
                SourceContextType.SBCPdp, null, Content.CurrentUrl));
        }

        public void TrackSelectedOption()
        {
            Analytics.TrackEvent(AnalyticsCategory, "Select Option", $"{SelectedOptionData?.DisplayTitle}-{SelectedOptionData?.CurrentSelection}");
        }

        public void TrackViewPDP()
        {
            Analytics.TrackEvent(AnalyticsCategory, "View Product Page", Content?.SelectedItem?.ItemNumber ?? string.Empty);
        }

        /// <summary>
        /// Adds a filter (e.g. "sort=price") to the query string of url.
        /// </summary>
        private static string AddFilter(string url, string filter)
        {
            if (string.IsNullOrEmpty(filter))
            {
                return url;
            }

            return url + (url?.Contains("?") == true ? "&" : "?") + filter.TrimStart('?', '&');
        }
    }
}
