/*
 * Builds, caches and selects the carousel entries for each department of a publication.
 * BuildCarouselItems makes a flat list for one department: a storefront entry, then a divider
 * before each story followed by one entry per spread, then an end marker unless it is the last
 * department. SetDeptCarouselItems stores that list under the department URL and also stores a
 * grouping of its storefront and spread entries by collection name and then story name.
 * UpdateCarouselItemsForSelectedDepartment copies both into the bindable properties. A department
 * must be built before it is selected; otherwise the flat list comes out empty and the grouping
 * null.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Helpers;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TotalPlatformCommon.Shared.Models;
using TinyIoC;
using ZXing.Mobile;
using MobileBarcodeScanningOptions = ZXing.Mobile.MobileBarcodeScanningOptions;

namespace TelmeZo.ViewModels
{
    public class SpreadCarouselViewModel : BaseViewModel
    {
        private List<SpreadCarouselItem> _spreadCarouselItems = new List<SpreadCarouselItem>();
        /// <summary>
        /// Lock object taken around every access to _deptCarouselItems and around the writes to
        /// DepartmentStoryCarouselItems in SetDeptCarouselItems.
        /// </summary>
        private object _deptCarouselItemsLockObj = new object();
        private Dictionary<string, List<SpreadCarouselItem>> _deptCarouselItems = new Dictionary<string, List<SpreadCarouselItem>>();

        /// <summary>
        /// Nested by department URL, then collection name, then story name, down to the entries of
        /// that story in build order.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, List<SpreadCarouselItem>>>> DepartmentStoryCarouselItems = new Dictionary<string, Dictionary<string, Dictionary<string, List<SpreadCarouselItem>>>>();

        private Dictionary<string, Dictionary<string, List<SpreadCarouselItem>>> _spreadCarouselStoryItems;
        public Dictionary<string, Dictionary<string, List<SpreadCarouselItem>>> SpreadCarouselStoryItems
        {
            get { return _spreadCarouselStoryItems; }
            set
            {
                RaiseAndUpdate(ref _spreadCarouselStoryItems, value);
            }
        }

        public List<SpreadCarouselItem> SpreadCarouselItems
        {
            get { return _spreadCarouselItems; }
            set
            {
                RaiseAndUpdate(ref _spreadCarouselItems, value);
            }
        }
       

        public SpreadCarouselViewModel(Action<NavigationPage, System.Drawing.Point, System.Drawing.Rectangle> callbackTapAction)
        {
        }

        void SetDeptCarouselItems(string deptUrl, List<SpreadCarouselItem> items)
        {

            lock (_deptCarouselItemsLockObj)
            {
                // Adding a null placeholder and then assigning it has the same effect as replacing
                // any earlier list stored under the same URL.
                if(!_deptCarouselItems.ContainsKey(deptUrl))
                    _deptCarouselItems.Add(deptUrl,null);

                _deptCarouselItems[deptUrl] = items;

                // Dividers and end markers are dropped, and the rest is grouped by CollectionName
                // and then StoryName. For example, two spreads of story S in collection C end up
                // together in items2[C][S], in build order.
                var items2 = items
                    .Where(i => i.Type == ItemType.Storefront || i.Type == ItemType.Spread)?
                    .GroupBy(i => i.CollectionName)
                    .ToDictionary(g => (g.Key), g => g.GroupBy(i => i.StoryName).ToDictionary(i => i.Key, i => i.ToList()));

                if (!DepartmentStoryCarouselItems.ContainsKey(deptUrl))
                    DepartmentStoryCarouselItems.Add(deptUrl, items2);
                else
                    DepartmentStoryCarouselItems[deptUrl] = items2;
                  
            }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy. Returns null for a null, empty or unknown
        /// URL.
        /// </summary>
        public List<SpreadCarouselItem> GetDeptCarouselItems(string deptUrl)
        {
            lock (_deptCarouselItemsLockObj)
            {
                if (!string.IsNullOrEmpty(deptUrl) && _deptCarouselItems.ContainsKey(deptUrl))
                {
                    return _deptCarouselItems[deptUrl];
                }
                return null;
            }
        }

        public void BuildCarouselItems(Department dept, int deptIndex, int spreadThumbImageSize, Func<string, string> getDeptLandingPageImageUrlAction, Func<Spread, string> getSpreadImageUrlAction, bool isLastDepartment = false)
        {
            // Carousel image height starts at 180 and the thumbnail size is passed in. On high-res
            // devices both double, for example 180 to 360 and 85 to 170.
            var spreadThumbHeight = 180;

            if (DeviceDetail.Current.Device.IsHighRes)
            {
                spreadThumbHeight = spreadThumbHeight * 2;
                spreadThumbImageSize = spreadThumbImageSize * 2;
            }

            var spreadsCarouselItems = new List<SpreadCarouselItem>();

            // One landing-page image URL fills all three image slots of the storefront entry.
            var landingPageWelvalinImageUrl = getDeptLandingPageImageUrlAction.Invoke(dept.Url);

            // The storefront entry carries -1 for its collection, story and spread indexes because
            // it points at the department itself rather than at a spread.
            spreadsCarouselItems.Add(new SpreadCarouselItem(
                ItemType.Storefront,
                new NavigationPage { DepartmentIndex = deptIndex, CollectionIndex = -1, StoryIndex = -1, SpreadIndex = -1 },
                dept.Url,
                dept.Url,
                landingPageWelvalinImageUrl,
                landingPageWelvalinImageUrl,
                landingPageWelvalinImageUrl,
                true,
                dept.Name,
                dept.Name,
                null));

           
            if (dept.Collections != null)
            {
                for (int c = 0; c < dept.Collections.Count; c++)
                {
                    var collection = dept.Collections[c];
                    if (collection == null)
                        continue;
                  

                    for (int st = 0; st < collection.Stories.Count; st++)
                    {
                        var story = collection.Stories[st];
                        if (story == null)
                            continue;

                        /// Add divider for start of Story
                        spreadsCarouselItems.Add(new SpreadCarouselItem(
                            ItemType.Divider,
                            null,
                            null,
                            null,
                            null,
                            null,
                            null,
                            false,
                            collection.Name,
                            story.Name,
                            null));

                        for (int s = 0; s < story.Spreads.Count; s++)
                        {
                            var spread = story.Spreads[s];
                            if (spread == null)
                                continue;

                            var cdnUrl = ClientSession.Current.AppConfig.CdnUrl;

                            // The thumbnail and carousel URLs follow the same pattern and differ
                            // only in the size segment. For example, with book B, page P and
                            // thumbnail size 170, the thumbnail is
                            // {cdn}/common/items/default/default/publications/B/spreads/170/P.jpg.
                            var spreadThumbImageUrl = string.Format("{0}/common/items/default/default/publications/{1}/spreads/{2}/{3}.jpg", cdnUrl, spread.Book, spreadThumbImageSize, spread.Page);

                            var spreadWelvalinImageUrl = getSpreadImageUrlAction.Invoke(spread);
                            var spreadCarouselImageUrl = string.Format("{0}/common/items/default/default/publications/{1}/spreads/{2}/{3}.jpg", cdnUrl, spread.Book, spreadThumbHeight, spread.Page);

                            // The navigation indexes are the raw loop counters. Skipped null
                            // entries still use up an index, so c, st and s match positions in the
                            // department's own lists.
                            spreadsCarouselItems.Add(new SpreadCarouselItem(
                                ItemType.Spread,
                                new NavigationPage { DepartmentIndex = deptIndex, CollectionIndex = c, StoryIndex = st, SpreadIndex = s },
                                dept.Url,
                                spread.Url,
                                spreadThumbImageUrl,
                                spreadWelvalinImageUrl,
                                spreadCarouselImageUrl,
                                false,
                                collection.Name,
                                story.Name,
                                spread));
                        }
                    }
                }
            }

            if(isLastDepartment == false)
            {
                ///  Add end of department in case the department is the last in the desktop cluster
                spreadsCarouselItems.Add(new SpreadCarouselItem(
                    ItemType.EndDepartment,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    false,
                    null,
                    null,
                    null));
            }

            // Stored under dept.Url. Building the same department again replaces both its flat
            // list and its grouping.
            SetDeptCarouselItems(dept.Url, spreadsCarouselItems);

        }

        public void UpdateCarouselItemsForSelectedDepartment(string departmentUrl)
        {
            // A null URL changes nothing, so the carousel keeps showing whatever it showed before.
            if (departmentUrl != null)
            {
                var deptCarouselItems = GetDeptCarouselItems(departmentUrl);

                if (deptCarouselItems != null)
                {
                    SpreadCarouselItems = deptCarouselItems;
                }
                else
                    SpreadCarouselItems = new List<SpreadCarouselItem>();

                Dictionary<string, Dictionary<string, List<SpreadCarouselItem>>> items;
                // TryGetValue leaves items null for an unbuilt department.
                // SpreadCarouselStoryItems then becomes null, while SpreadCarouselItems became an
                // empty list above.
                DepartmentStoryCarouselItems.TryGetValue(departmentUrl,out items);
                    SpreadCarouselStoryItems = items;
                 
            }
        }

    }
}
