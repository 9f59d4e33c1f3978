/*
 * Arranges carousel items into per-collection lists of three-item columns for a browse view, plus
 * header records that give each story's item count and column span. BuildDepartmentSpreadItems has
 * SpreadCarouselVM refresh its items for a department URL and passes them to SetSpreadItems, which
 * fills CollectionHeaders and CollectionsSpreadItems. The two icons are loaded on first access
 * into static fields shared by every instance. SpreadCarouselVM must be assigned before
 * BuildDepartmentSpreadItems is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TelmeZo.Enumerations;
using TelmeZo.Helpers;
using TelmeZo.Models;
using TotalPlatformCommon.Shared.Models;

using NGraphics;

namespace TelmeZo.ViewModels
{
	public class BrowseCollectionsViewModel : BaseViewModel
	{
		#region Properties

		/// <summary>
		/// Static cache shared across instances; the getter loads the SVG only while this is still
		/// null.
		/// </summary>
		static IImage cheveronRightBold;

		static IImage closeIconGrey;

		public SpreadCarouselViewModel SpreadCarouselVM { get; set; }

		public Department TargetDepartment { get; set; }

		public Action DisplayView { get; set; }

		public Story PresentedStory { get; set; } = null;

		public string PresentedCollection { get; set; } = null;

		public string SpreadUrl { get; set; } = null;

		public Navigation NavigationContext { get; set; }

		public NavigationPage CurrentPage { get; set; } = NavigationPage.Departments;

		public List<SpreadCarouselItem> SpreadItems { get; set; } = new List<SpreadCarouselItem>();

		public List<BrowseCollectionHeader> CollectionHeaders = null;
		/// <summary>
		/// Keyed by collection name; each tuple is one column of up to three items, top to bottom,
		/// with null in empty slots.
		/// </summary>
		public Dictionary<string, List<Tuple<SpreadCarouselItem, SpreadCarouselItem, SpreadCarouselItem>>> CollectionsSpreadItems;

		public IImage CheveronRightBold
		{
			get
			{
				if (cheveronRightBold == null)
				{
					cheveronRightBold = ResourceHelper.GetSvgImage("ChevronRightIcon", 15, 15, UnitType.Dip);
				}

				return cheveronRightBold;
			}
		}

		public IImage CloseIconGrey
		{
			get
			{
				if (closeIconGrey == null)
				{
					closeIconGrey = ResourceHelper.GetSvgImage("CloseIconGrey", 15, 15, UnitType.Dip);
				}

				return closeIconGrey;
			}
		}

        public bool StoreFrontRequired { get; set; } = false;

        #endregion

        #region Constructors

        public BrowseCollectionsViewModel()
        {
			// Both collections are created here so SetSpreadItems can clear and index them without
			// null checks.
			CollectionsSpreadItems = new Dictionary<string, List<Tuple<SpreadCarouselItem, SpreadCarouselItem, SpreadCarouselItem>>>();
			CollectionHeaders = new List<BrowseCollectionHeader>();
		}

        #endregion
        
        #region Public Methods

        public void UpdatePresentedStory(Story presentedStory, string presentedCollection, string spreadUrl)
        {
            PresentedCollection = presentedCollection;
            PresentedStory = presentedStory;
            SpreadUrl = spreadUrl;
        }

        public void BuildDepartmentSpreadItems(string deptUrl)
        {
			// Throws if SpreadCarouselVM has not been assigned.
			SpreadCarouselVM.UpdateCarouselItemsForSelectedDepartment(deptUrl);
			SetSpreadItems(SpreadCarouselVM.SpreadCarouselItems);
		}

        public void SetSpreadItems(List<SpreadCarouselItem> spreadItems)
		{
			// Headers are rebuilt on every call, but CollectionsSpreadItems is only overwritten
			// per collection, so entries from earlier calls for collections absent now stay in the
			// dictionary.
			CollectionHeaders.Clear();

			// Collection names come only from Spread items, in order of first appearance.
			IEnumerable<string> uniqueCollectionNames = spreadItems.Where(si => si.Type == ItemType.Spread).Select(si => si.CollectionName).Distinct();
			// Incoming dividers are dropped because this method inserts its own.
			spreadItems = spreadItems.Where(si => (si.Type != ItemType.Divider)).ToList();

            Tuple<SpreadCarouselItem, SpreadCarouselItem, SpreadCarouselItem> storefrontTuple = null;
			foreach (string collection in uniqueCollectionNames)
			{
				List<Tuple<SpreadCarouselItem, SpreadCarouselItem, SpreadCarouselItem>> itemsUITuples = new List<Tuple<SpreadCarouselItem, SpreadCarouselItem, SpreadCarouselItem>>();
				List<SpreadCarouselItem> allStoriesCollectionItems = spreadItems.Where(si => (si.CollectionName == collection)).ToList();

				IEnumerable<string> uniqueStories = allStoriesCollectionItems.Select(ci => ci.StoryName).Distinct();

                // The check runs against the whole list, so when enabled, the first storefront
                // item is put at the head of every collection, with a header of span 1 and count
                // 0.
                if(StoreFrontRequired && spreadItems.Any(si => (si.Type == ItemType.Storefront)))
                {
                    
                    // If no Storefront item is present, this block is skipped, so the welvalin lines
                    // never see a null storefrontItem.
                    SpreadCarouselItem storefrontItem = spreadItems.Where(si => (si.Type == ItemType.Storefront)).FirstOrDefault();
                    storefrontTuple = new Tuple<SpreadCarouselItem, SpreadCarouselItem, SpreadCarouselItem>(storefrontItem, null, null);
                    itemsUITuples.Add(storefrontTuple);

                    String dividerItemCollectionUrl = storefrontItem.CollectionName;
                    // Divider that separates the storefront column from the stories, using the
                    // storefront's collection name for both name fields.
                    SpreadCarouselItem dividerItem = new SpreadCarouselItem(ItemType.Divider, null, null, null, null, null, null, false, dividerItemCollectionUrl, dividerItemCollectionUrl, null);
                    itemsUITuples.Add(new Tuple<SpreadCarouselItem, SpreadCarouselItem, SpreadCarouselItem>(dividerItem, null, null));

                    CollectionHeaders.Add(new BrowseCollectionHeader { Collection = collection, CollectionCount = 0, ColumnSpan = 1, StoryName = storefrontItem.StoryName });
                }
                

				foreach (string storyName in uniqueStories)
				{
                    // Items with no story name get no header and no columns.
                    if (storyName == null)
                    {
                        continue;
                    }
					List<SpreadCarouselItem> storiesPerCollection = allStoriesCollectionItems.Where(ci => (ci.StoryName == storyName)).ToList();
					// Column count is the item count divided by three and rounded up: 7 items
					// raise newcount to 9, giving 3 columns.
					int splitCount = (int)(storiesPerCollection.Count() / 3);

					if (storiesPerCollection.Count() % 3 != 0)
					{
						int newcount = storiesPerCollection.Count();
						while (newcount % 3 != 0)
							newcount++;

						splitCount = (int)(newcount / 3);
					}

					CollectionHeaders.Add(new BrowseCollectionHeader { Collection = collection, CollectionCount = storiesPerCollection.Count(), ColumnSpan = splitCount, StoryName = storyName });
					// Rows are filled in order, so 7 items give rows 0-2, 3-5 and 6, and the
					// columns become (0,3,6), (1,4,null), (2,5,null), with ElementAtOrDefault
					// filling the gaps with null.
					IEnumerable<SpreadCarouselItem> firstRow = storiesPerCollection.Take(splitCount);
					IEnumerable<SpreadCarouselItem> secondRow = storiesPerCollection.Skip(firstRow.Count()).Take(splitCount);
					IEnumerable<SpreadCarouselItem> thirdRow = storiesPerCollection.Skip(firstRow.Count() + secondRow.Count()).Take(splitCount);

					for (int i = 0; i < splitCount; i++)
					{
						itemsUITuples.Add(new Tuple<SpreadCarouselItem, SpreadCarouselItem, SpreadCarouselItem>(firstRow.ElementAtOrDefault(i), secondRow.ElementAtOrDefault(i), thirdRow.ElementAtOrDefault(i)));
					}

					// A divider goes between stories but not after the last distinct story name.
					if (uniqueStories.Last() != storyName)
					{
						itemsUITuples.Add(new Tuple<SpreadCarouselItem, SpreadCarouselItem, SpreadCarouselItem>(new SpreadCarouselItem(ItemType.Divider, null, null, null, null, null, null, false, collection, storyName, null), null, null));
					}
				}
				// An existing entry for the collection is replaced, not appended to.
				if (CollectionsSpreadItems.Keys.Contains(collection))
				{
					CollectionsSpreadItems[collection] = itemsUITuples;
				}
				else
				{
					CollectionsSpreadItems.Add(collection, itemsUITuples);
				}


			}
		}
		#endregion
	}
}
