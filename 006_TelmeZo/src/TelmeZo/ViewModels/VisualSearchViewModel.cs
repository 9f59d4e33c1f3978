/*
 * Backs the image search screen. It tracks the search context and category, keeps a capped cache
 * of recent searches, sends images to the image search service, and builds a category list from
 * the visual search configuration in the client session. Context index 0 is the book-snapping
 * mode, which pins the category to one fixed entry; any other index picks from the camera search
 * categories. Setting ReceivedRecentImageSearch restores the image and category from a cached
 * search. Image, SearchContextIndex and SelectedCategory raise change notifications through
 * RaiseAndUpdate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Models.ImageSearch;
using TelmeZo.Services;

using TinyIoC;

namespace TelmeZo.ViewModels {
	public class VisualSearchViewModel : BaseViewModel {

		public string ViewTitle = "Refine Image";
		public string SearchText = "";
		private byte[] image;
		/// <summary>
		/// Zero selects the book context. ChangedSearchContext writes this field directly, so no
		/// change notification is raised for the index.
		/// </summary>
		private int searchContextIndex;
		private RecentImageSearch receivedRecentImageSearch;
		private KeyValuePair<int, string> _selectedCategory;
		public List<Fashion> ReturnedFashions { get; set; }
		public IVisualSearchViewModelDelegate viewModelDelegate { get; set; }

		public CoordinateRectangle SavedStateRect { get; set; }

		public byte[] Image {
			get { return image; }
			set { RaiseAndUpdate (ref image, value); }
		}

		public bool ScanTheBook {
			get { return this.searchContextIndex == 0; }
		}

		public int SearchContextIndex {
			get { return this.searchContextIndex; }
			set { RaiseAndUpdate (ref searchContextIndex, value); }
		}

		public RecentImageSearch ReceivedRecentImageSearch {
			get { return receivedRecentImageSearch; }
			// Assigning runs UpdateFromRecentSearch, which dereferences the new value, so it must
			// not be null.
			set { receivedRecentImageSearch = value; UpdateFromRecentSearch(); }
		}

		public KeyValuePair<int, string> SelectedCategory {
			get { return _selectedCategory; }
			set { RaiseAndUpdate (ref _selectedCategory, value); }
		}

		/// <summary>
		/// Starts in the book category, which matches the default context index of zero.
		/// </summary>
		public override Task InitAsync() {
			SelectedCategory = ImageSearchCategories.SnapTheBookCategory;
			return base.InitAsync ();
		}

		/// <summary>
		/// Sends the analytics event for the new tab, then resets the category: the fixed book
		/// entry for index 0, otherwise the first camera category.
		/// </summary>
		public void ChangedSearchContext(int sci) {
			this.searchContextIndex = sci;
			if (this.ScanTheBook)
			{
				Analytics.TrackEvent("snap-the-book", "tap", "snap_the_book_tab");
				this.SelectedCategory = ImageSearchCategories.SnapTheBookCategory;
			}
			else
			{
				Analytics.TrackEvent("find-similar", "tap", "find_similar_tab");
				this.SelectedCategory = ImageSearchCategories.CameraSearchCategories [0];
			}
		}

		void UpdateFromRecentSearch() {

			Image = this.ReceivedRecentImageSearch.OriginalSearchImage;
			// If no camera category has the cached CategoryId, FirstOrDefault yields a default
			// pair with key 0 and a null value.
			SelectedCategory = ImageSearchCategories.CameraSearchCategories.Where (a => a.Key == ReceivedRecentImageSearch.CategoryId).FirstOrDefault ();
		}

		public void SetTorchMode (TorchMode mode) {
			TinyIoCContainer.Current.Resolve<IPhotoService> ().SetTorchMode (mode);
		}

		public TorchMode GetTorchMode () {
			return TinyIoCContainer.Current.Resolve<IPhotoService> ().GetTorchMode ();
		}

		/// <summary>
		/// Copies the original image to the camera roll when app settings ask for it, then puts a
		/// new entry at the front of the cached recent-search list.
		/// </summary>
		public async Task SaveRecentImage(byte[] croppedImage, byte[] originalImage, bool Islandscape)
		{
			var appSettingsProvider = new AppSettingsProvider ();

			if (appSettingsProvider.SaveImagesToCameraRoll)
				TinyIoCContainer.Current.Resolve<IPhotoService> ().SaveImageToCameraRoll (originalImage);
			List<RecentImageSearch> recentImageSearches = new List<RecentImageSearch> ();

			try
			{
				// If the lookup throws KeyNotFoundException, the empty list is kept, so the first
				// save starts a new history.
				recentImageSearches = await GetFromCacheForUniqueKey<List<RecentImageSearch>>(recentImageSearchesKey);
			}
			catch(KeyNotFoundException e)
			{
			}



			var recentSearch = new RecentImageSearch () { CreatedDate = DateTime.Now, CategoryId = this.SelectedCategory.Key, SearchImage = croppedImage, ExactMatchSearch = ScanTheBook, OriginalSearchImage = originalImage, IsLandscape = Islandscape };
			// When the list already holds eight entries, the last and oldest is removed before the
			// insert, so eight entries go to seven and then back to eight.
			if (recentImageSearches.Count >= 8) {
				recentImageSearches.Remove (recentImageSearches.LastOrDefault ());
			}
			recentImageSearches.Insert (0, recentSearch);
			await CacheValueForUniqueKey (recentImageSearches, recentImageSearchesKey);
		}





		/// <summary>
		/// Stores the results in ReturnedFashions instead of returning them. Because of
		/// ConfigureAwait(false), that assignment may run off the calling thread.
		/// </summary>
		public async Task UploadImageForResults(byte[] image, int bucketId)
		{
		    var service = new ImageSearchService();
            List<Fashion> returnedFashions = new List<Fashion>();
		    var category = await service.SearchFashionSimilar(image , bucketId).ConfigureAwait(false);
		    returnedFashions = new List<Fashion>();

		    foreach (var subcat in category)
		    {
		          returnedFashions.Add(subcat);
		    }
		    ReturnedFashions = returnedFashions;
		}


		/// <summary>
		/// Copies results the same way as UploadImageForResults, but searches by image URL with a
		/// single bucket and returns the list.
		/// </summary>
		public async Task<List<Fashion>> UploadImageForResultsFromUrl(string image, int bucketId)
		{
			var service = new ImageSearchService();
			List<Fashion> returnedFashions = new List<Fashion>();
			var category = await service.SearchSimilar(image, new int[] { bucketId }, null);
			returnedFashions = new List<Fashion>();

			foreach (var subcat in category)
			{
				returnedFashions.Add(subcat);
			}
			return returnedFashions;
		}





		//Visual Search A/B
		public byte[] VisualSearchSelectedImageByte { get; set; }
		public int SelectedDepartment { get; set; }

		/// <summary>
		/// ElementAtOrDefault gives null for an out-of-range index instead of throwing.
		/// </summary>
		public VisualSearchDepartment GetVisualSearchDepartment (int Department) {
			return ClientSession.Current.ContentConfig.VisualSearchConfig.VisualSearchDepartments.ElementAtOrDefault (Department);
		}
		public List<VisualSearchCategory> GetVisualSearchCategories () {
			// Null when SelectedDepartment is out of range.
			return ClientSession.Current.ContentConfig.VisualSearchConfig.VisualSearchDepartments.ElementAtOrDefault (SelectedDepartment)?.VisualSearchCategories;
		}

		public VisualSearchCategory GetVisualSearchCategory (int Category) {
			var Department = ClientSession.Current.ContentConfig.VisualSearchConfig.VisualSearchDepartments.ElementAtOrDefault (SelectedDepartment);
			if (Department == null)
				return null;
			return Department.VisualSearchCategories.ElementAtOrDefault (Category);
		}



		public List<VisualSearchCategoryItem> TableViewItems { get; set; }

		/// <summary>
		/// The department is dereferenced without a null check, so SelectedDepartment must be in
		/// range.
		/// </summary>
		public VisualSearchCategoryItem BuildSearchAllCell() {
			return new VisualSearchCategoryItem {
				Type = VisualSearchItemType.SearchAll,
				DepartmentTitle = GetVisualSearchDepartment(SelectedDepartment).DepartmentName
			};
		}

		public VisualSearchCategoryItem BuildSearchBarCell() {
			return new VisualSearchCategoryItem {
				Type = VisualSearchItemType.SearchBar,
			};
		}

		public VisualSearchCategoryItem BuildCategoryCell(VisualSearchCategory item) {
			return new VisualSearchCategoryItem {
				Type = VisualSearchItemType.Category,
				CategoryData = item
			};
		}

		public VisualSearchCategoryItem BuildNoCategoryItemsCell() {
			return new VisualSearchCategoryItem {
				Type = VisualSearchItemType.Nocategory,
			};
		}


		/// <summary>
		/// Rebuilds the list as one search-all row followed by the category rows.
		/// </summary>
		public void BuildTableViewItems(string searchTerm = "") {
			TableViewItems = new List<VisualSearchCategoryItem> ();

			TableViewItems.Add (BuildSearchAllCell ());

			// Sorting descending and then reversing gives ascending order by display name.
			List<VisualSearchCategory> tempcat = new List<VisualSearchCategory> (GetVisualSearchCategories().OrderByDescending(x=>x.CategoryDisplayName).Reverse().ToList());
			foreach (VisualSearchCategory cat in tempcat) {
				int counter = 0;
				//Getting rid of repeated categories
				foreach (VisualSearchCategoryItem item in TableViewItems) {
					if (item.Type == VisualSearchItemType.Category) {
						if ((cat.CategoryDisplayName == item.CategoryData.CategoryDisplayName)) {
							counter++;
						}
					}
				}
				// Categories whose CategoryId is 0 are also left out.
				if (counter == 0 && cat.CategoryContent.CategoryId != 0) {
					TableViewItems.Add (BuildCategoryCell (cat));
				}

			}

		}


		/// <summary>
		/// The book context always shows one fixed title; otherwise rowIdx indexes the camera
		/// categories and must be in range.
		/// </summary>
		public string TitleForPickerRow(int rowIdx) {
			if (this.ScanTheBook)
				return "Snap The Book";
			else
				return ImageSearchCategories.CameraSearchCategories.ElementAt (rowIdx).Value;
		}

		public int NumberOfSelectableCategoriesInCurrentContext() {
			if (this.ScanTheBook)
				return 1;
			else
				return ImageSearchCategories.CameraSearchCategories.Count();
		}

		/// <summary>
		/// IndexOf returns -1 when SelectedCategory is not in the camera list, for example the
		/// default pair that UpdateFromRecentSearch can set.
		/// </summary>
		public int CurrentSelectedCategoryIndex() {
			if (this.ScanTheBook)
				return 0;
			else
				return ImageSearchCategories.CameraSearchCategories.IndexOf(this.SelectedCategory);
		}

		/// <summary>
		/// In the book context idx is ignored; otherwise it must be a valid camera category index.
		/// </summary>
		public void SelectedNewCategoryIndex(int idx) {
			if (this.ScanTheBook)
				this.SelectedCategory = ImageSearchCategories.SnapTheBookCategory;
			else
				this.SelectedCategory = ImageSearchCategories.CameraSearchCategories[idx];
		}	

	}
}
