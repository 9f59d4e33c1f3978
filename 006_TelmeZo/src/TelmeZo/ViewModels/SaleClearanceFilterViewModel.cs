/*
 * Holds the filter state for a sale or clearance product search (department, category, size,
 * price, keyword and sort) and turns it into a catalogue API address and a one-line summary.
 * LoadData reads criteria back out of CurrentApiUrl, fetches the department list from the
 * catalogue service, then drills down through GetCategoriesAndFilters to re-select the matching
 * category, size and price. The Select methods reset the finer levels and refetch the child lists.
 * ApplySelection builds the address, clears the backup snapshot and hands the address to the
 * GetResults callback. Two snapshot sets let a view save and later restore the whole filter state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Enumerations;
using TelmeZo.Services;
using TelmeZo.Services.Interfaces;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Enumerations;
using System.Web;


namespace TelmeZo.ViewModels {
	public class SaleClearanceFilterViewModel : BaseViewModel 
	{	
		/// <summary>
		/// Resolved once in the constructor; it supplies the base address and every fetch.
		/// </summary>
		ICatalogueService catalogueService;
		/// <summary>
		/// Lower-cased values parsed from CurrentApiUrl by ExtractSearchCriteriaFromApiUrl;
		/// LoadData compares them with lower-cased names to restore the selections.
		/// </summary>
		string initialDepartment;
		string initialCategory;
		string initialSize;
		string initialPrice;
		/// <summary>
		/// Names of the placeholder rows that AddAllItemsToLists puts at index 0 on tablets;
		/// ApplySelection does nothing when the selected department's DisplayName equals the first
		/// one, ignoring case.
		/// </summary>
		const string allDepartmentsString = "All Departments";
		const string allCategoriesString = "All Categories";
		const string allSizesString = "All Sizes";
		const string allPricesString = "All Prices";
		public bool StoreFrontLoaded = false;
		/// <summary>
		/// Called only by ApplySelection, with the address to search, true and the current
		/// SearchType, and only when it is set and a keyword exists.
		/// </summary>
		public Action<string, bool, SearchType> GetResults { get; set; }
		public Action RedirectToSaleClearanceHome { get; set; }
		public bool AddAllFieldsToSelectors = false;
		/// <summary>
		/// Each flag is set after its placeholder is first inserted and is never cleared in this
		/// class, so lists assigned later get no placeholder row.
		/// </summary>
		bool allDepartmentsAdded = false;
		bool allCategoriesAdded = false;
		bool allSizesAdded = false;
		bool allPricesAdded = false;

		/// <summary>
		/// Picks which static department list is used and which service calls run; GenerateAPIURL
		/// and GenerateNonDepartmentSearch rewrite it to a plain or filtered variant.
		/// </summary>
		public SearchType SearchType { get; set; }
		/// <summary>
		/// Starts as the service base address, is overwritten by LoadData(SearchViewModel) and is
		/// replaced by each GenerateAPIURL call.
		/// </summary>
		public string CurrentApiUrl { get; set; }
		/// <summary>
		/// When true, ApplySelection skips GenerateAPIURL and searches either the department
		/// address with "*" swapped for the keyword, or a keyword-only address.
		/// </summary>
		public bool NewSale { get; set; } = false;

		string searchSummaryText;
		public string SearchSummaryText {
			get { return searchSummaryText; }
			set { RaiseAndUpdate (ref searchSummaryText, value); }
		}

		string keywordTerm;
		public string KeywordTerm {
			get { return keywordTerm; }
			set { RaiseAndUpdate (ref keywordTerm, value); }
		}

		/// <summary>
		/// Static, so every instance of this view model sees the same lists. The getter chooses by
		/// SearchType.IsSale(), so changing SearchType changes what Departments returns without
		/// raising a change.
		/// </summary>
		static List<Category> clearanceDepartments;
		static List<Category> saleDepartments;
		public List<Category> Departments {
			get { return SearchType.IsSale() ? saleDepartments : clearanceDepartments; }
			set { if (SearchType.IsSale()) {
					RaiseAndUpdate (ref saleDepartments, value);
				} else {
					RaiseAndUpdate (ref clearanceDepartments, value);
				}
			}
		}

		List<SubCategory> categories;
		public List<SubCategory> Categories {
			get { return categories; }
			set { RaiseAndUpdate (ref categories, value); }
		}

		List<FilterOption> sizes;
		public List<FilterOption> Sizes {
			get { return sizes; }
			set { RaiseAndUpdate (ref sizes, value); }
		}
		List<FilterOption> priceRanges;
		public List<FilterOption> PriceRanges {
			get { return priceRanges; }
			set { RaiseAndUpdate (ref priceRanges, value); }
		}

		/// <summary>
		/// Starts non-null and its setter raises no change. While it stays non-null, GenerateAPIURL
		/// always adds the "&amp;Filters=" or "/" separator and an "_isort-" segment.
		/// </summary>
		SearchResultsSortBy selectedSort = new SearchResultsSortBy(){Value="bst"};
		Category selectedDepartment;
		public Category SelectedDepartment {
			get { return selectedDepartment; }
			set { RaiseAndUpdate (ref selectedDepartment, value); }
		}

		SubCategory selectedCategory;
		public SubCategory SelectedCategory {
			get { return selectedCategory; }
			set { RaiseAndUpdate (ref selectedCategory, value); }
		}

		/// <summary>
		/// Fires the first displayed screen in analytics.
		/// Should be run in the first display method for the first screen.
		/// </summary>
		public void AddLocalyticsWhenViewDidLoad(){
			// Any other SearchType value tracks no screen.
			if (SearchType == SearchType.Clearance || SearchType == SearchType.ClearanceWithFilter) {
				Analytics.TrackScreenName ("Clearance");
			} else if (SearchType == SearchType.Sale || SearchType == SearchType.SaleWithFilter) {
				Analytics.TrackScreenName ("Sale");
			}
		}

		FilterOption selectedSize;
		public FilterOption SelectedSize {
			get { return selectedSize; }
			set { RaiseAndUpdate (ref selectedSize, value); }
		}

		FilterOption selectedPrice;
		public FilterOption SelectedPrice {
			get { return selectedPrice; }
			set { RaiseAndUpdate (ref selectedPrice, value); }
		}

		public SearchResultsSortBy SelectedSort {
			get { return selectedSort; }
			set { selectedSort = value; }
		}

		public override Task InitAsync ()
		{
			return base.InitAsync ();
		}

		bool filtersCleared;
		public bool FiltersCleared {
			get { return filtersCleared; }
			set { RaiseAndUpdate (ref filtersCleared, value); }
		}

		StorefrontContent landscapeStoreFrontContent;
		public StorefrontContent LandscapeStoreFrontContent {
			get { return landscapeStoreFrontContent; }
			set { RaiseAndUpdate (ref landscapeStoreFrontContent, value); }
		}

		/// <summary>
		/// Phone headings read by NumberOfSearchHeadings and SearchHeadingAtIndex; an index out of
		/// range gives null.
		/// </summary>
		List<string> phoneSaleClearanceSearchHeadings = new List<string>(){ 
			"Department", "Category", "Size", "Price"
		};

		public SaleClearanceFilterViewModel (){
			catalogueService = IoCContainer.Current.Resolve<ICatalogueService> ();
			CurrentApiUrl = catalogueService.BaseAddress.ToString ();

		}

		public int NumberOfSearchHeadings () {
			return phoneSaleClearanceSearchHeadings.Count ();
		}

		public string SearchHeadingAtIndex (int idx) {
			return phoneSaleClearanceSearchHeadings.ElementAtOrDefault (idx);
		}

		 public async Task LoadData (SearchViewModel searchViewModal)
		{
			// A null view model yields a null address and the Blank type, so extraction returns at
			// once and only the departments load.
			CurrentApiUrl = searchViewModal?.CurrentApiUrl;
			await LoadData (searchViewModal?.SearchType ?? SearchType.Blank);
		}

		public void ClearInitialValues () {
			initialSize = null;
			initialPrice = null;
			initialCategory = null;
			initialDepartment = null;
		}

		 public async Task LoadData (SearchType searchType)
		{
			// SearchType must be set first: extraction branches on it and the fetch chooses the
			// sale or clearance call by it.
			SearchType = searchType;
			ExtractSearchCriteriaFromApiUrl ();
			if (DeviceDetail.Current?.Client?.AppMode == AppMode.Tablet) {
				await GetDepartmentsAndSaleFront ();
			} else {
				await GetDepartments ();
			}
			if (Departments?.Any () == true && initialDepartment != null) {
				// The department is matched by lower-cased name. No match leaves
				// SelectedDepartment null and skips every finer level.
				SelectedDepartment = Departments?.FirstOrDefault (x => (x.Name?.ToLower () == initialDepartment));
				if (SelectedDepartment != null) {
					// The department fetch fills Categories, Sizes and PriceRanges. The later
					// category fetch replaces only the lists it returns non-empty, so sizes and
					// prices become category-specific where available.
					await GetCategoriesAndFilters (SelectedDepartment.ApiUrl);
					if (Categories?.Any () == true) {
						if (initialCategory != null) {
							SelectedCategory = Categories?.FirstOrDefault (x => (x.Name?.ToLower () == initialCategory));
							if (!string.IsNullOrWhiteSpace (SelectedCategory?.ApiUrl)) {
								await GetCategoriesAndFilters (SelectedCategory.ApiUrl);
							}
						}
						// Price matching sits inside the size check, so a price is restored only
						// when the address also carries a size.
						if (initialSize != null) {
							if (Sizes?.Any () == true) {
								SelectedSize = Sizes?.FirstOrDefault (x => (x.Name?.ToLower () == initialSize));
							}
							if (PriceRanges?.Any () == true) {
								SelectedPrice = PriceRanges?.FirstOrDefault (x => (x.Name?.ToLower () == initialPrice));
							}
						}
					}
				}
			}
			// Built after the selections so the summary reflects them. Placeholders are added
			// afterwards, so they can never be the matched item.
			SearchSummaryText = BuildSearchSummaryText ();

			AddAllItemsToLists ();
		}

		/// <summary>
		/// Tablet only. Rows are inserted into the existing lists in place; because Departments is
		/// static, the department row is visible to other instances of the same type. For example,
		/// Sizes [10, 12] becomes [All Sizes, 10, 12], so SelectSize(1) picks 10.
		/// </summary>
		void AddAllItemsToLists () {
			if (DeviceDetail.Current.Client.AppMode == AppMode.Tablet && !allDepartmentsAdded && Departments != null) {
				Category allDepartments = new Category ();
				allDepartments.Name = allDepartmentsString;
				allDepartments.DisplayName = allDepartmentsString;
				Departments.Insert (0, allDepartments);
				allDepartmentsAdded = true;
			}
			if (DeviceDetail.Current.Client.AppMode == AppMode.Tablet && !allCategoriesAdded && Categories != null) {
				SubCategory allCategories = new SubCategory ();
				allCategories.ApiUrl = string.Empty;
				allCategories.Name = allCategoriesString;
				allCategories.DisplayName = allCategoriesString;
				Categories.Insert (0, allCategories);
				allCategoriesAdded = true;
			}

			if (DeviceDetail.Current.Client.AppMode == AppMode.Tablet && !allSizesAdded && Sizes != null) {
				FilterOption allSizes = new FilterOption();
				allSizes.ApiUrl = string.Empty;
				allSizes.Name = allSizesString;
				allSizes.Url = string.Empty;
				allSizes.Value = string.Empty;
				allSizes.Count= string.Empty;
				allSizes.Description = allSizesString;
				allSizes.Disabled = string.Empty;
				allSizes.Selected = string.Empty;
				Sizes.Insert (0, allSizes);
				allSizesAdded = true;
			}

			if (DeviceDetail.Current.Client.AppMode == AppMode.Tablet && !allPricesAdded && PriceRanges != null) {
				FilterOption allPrices = new FilterOption();
				allPrices.ApiUrl = string.Empty;
				allPrices.Name = allPricesString;
				allPrices.Url = string.Empty;
				allPrices.Value = string.Empty;
				allPrices.Count= string.Empty;
				allPrices.Description = allPricesString;
				allPrices.Disabled = string.Empty;
				allPrices.Selected = string.Empty;
				PriceRanges.Insert (0, allPrices);
				allPricesAdded = true;
			}
		}

		/// <summary>
		/// Runs the sale or clearance storefront call under Busy. When the task faults, Departments
		/// and LandscapeStoreFrontContent keep their previous values.
		/// </summary>
		public async Task GetDepartmentsAndSaleFront(){
			using (var busy = new Busy (this)) {
				if (SearchType.IsSale ()) {
					var storeFrontResults = catalogueService.GetSaleStoreFrontSetup ();
					await TaskRunner.RunSafe (storeFrontResults);
					if (storeFrontResults.IsCompleted && !storeFrontResults.IsFaulted) {
						// Only the first returned department is used; its Categories become the
						// department list.
						Departments = storeFrontResults?.Result?.Departments?.FirstOrDefault ()?.Categories;
						LandscapeStoreFrontContent = storeFrontResults?.Result?.Storefront?.StorefrontContent?.FirstOrDefault ();
					}
				} else {
					var storeFrontResults = catalogueService.GetClearanceStoreFrontSetup ();
					await TaskRunner.RunSafe (storeFrontResults);
					if (storeFrontResults.IsCompleted && !storeFrontResults.IsFaulted) {
						Departments = storeFrontResults?.Result?.Departments?.FirstOrDefault ()?.Categories;
						LandscapeStoreFrontContent = storeFrontResults?.Result?.Storefront?.StorefrontContent?.FirstOrDefault ();
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as GetDepartmentsAndSaleFront, without storefront content.
		/// </summary>
		public async Task GetDepartments(){
			using (var busy = new Busy (this)) {
				var navigationResults = SearchType.IsSale() ?
					catalogueService.GetSaleSearchSetup() :
					catalogueService.GetClearanceSearchSetup();
				await TaskRunner.RunSafe (navigationResults);
				if (navigationResults.IsCompleted && !navigationResults.IsFaulted) {
					Departments = navigationResults?.Result?.Departments?.FirstOrDefault()?.Categories;
				}
			}
		}

		 /// <summary>
		 /// Reads only the first category of the first returned department. Each list is replaced
		 /// only when the new one is non-empty, so older lists survive a fetch that returns none.
		 /// For example, a category with no subcategories keeps its parent's category list.
		 /// </summary>
		 public async Task GetCategoriesAndFilters (string apiUrl){
			using (var busy = new Busy (this)) {
				var navigationResults = SearchType.IsSale() ?
					catalogueService.GetSaleSubCategories(apiUrl) :
					catalogueService.GetClearanceSubCategories(apiUrl);
				await TaskRunner.RunSafe (navigationResults);
				if (navigationResults.IsCompleted && !navigationResults.IsFaulted) {
					var category = navigationResults?.Result?.Departments?.FirstOrDefault()?.Categories?.FirstOrDefault();
					if (category?.SubCategories != null && category?.SubCategories.Count > 0) {
						Categories = category?.SubCategories;
					}
					// Size and price filters are found by their lower-cased filter names "si" and
					// "pb".
					var siList = category?.SearchFilter?.Where (x => x.Name.ToLower()=="si")?.FirstOrDefault ()?.FilterOptions;
					if (siList != null && siList.Count > 0) {
						Sizes = siList;
					}
					var priceList = category?.SearchFilter?.Where (x => x.Name.ToLower ()=="pb")?.FirstOrDefault ()?.FilterOptions;
					if (priceList != null && priceList.Count > 0) {
						PriceRanges = category?.SearchFilter?.Where (x => x.Name.ToLower()=="pb")?.FirstOrDefault ()?.FilterOptions;
					}
				}
			}
		}

		/// <summary>
		/// Finer selections are cleared before the fetch so a stale size or price is not carried
		/// over. A null department, or one with an empty ApiUrl such as the placeholder, skips the
		/// fetch and the lists stay as they are.
		/// </summary>
		public async Task SelectDepartment (Category category)
		{
		
			SelectedDepartment = category;
			SelectedCategory = null;
			SelectedSize = null;
			SelectedPrice = null;
			if (SelectedDepartment != null && !string.IsNullOrEmpty(SelectedDepartment.ApiUrl)){
				await GetCategoriesAndFilters (SelectedDepartment.ApiUrl);
			}
		}

		/// <summary>
		/// Keeps SelectedDepartment as it is. The fetch uses the given address and runs only when a
		/// department is already selected.
		/// </summary>
		public async Task SelectDepartmentFromApi (string ApiUrl)
		{
			SelectedCategory = null;
			SelectedSize = null;
			SelectedPrice = null;
			if (SelectedDepartment != null && !string.IsNullOrEmpty(ApiUrl)){
				await GetCategoriesAndFilters (ApiUrl);
			}
		}
		/// <summary>
		/// An index out of range gives a null category, which clears the selection.
		/// </summary>
		public async Task SelectDepartment (int index){
			var category = Departments?.ElementAtOrDefault (index);
			await SelectDepartment (category);
		}

		public async Task SelectCategory (int index)
		{
			// On tablets index 0 is the placeholder with an empty ApiUrl, so it is selected
			// without a fetch.
			SelectedCategory = Categories?.ElementAtOrDefault (index);
			SelectedSize = null;
			SelectedPrice = null;
			if (SelectedCategory != null && !string.IsNullOrEmpty(SelectedCategory.ApiUrl)){
				await GetCategoriesAndFilters (SelectedCategory.ApiUrl);
			}
		}

		/// <summary>
		/// Compares the last non-empty path segment of apiUrl with the last, or else the
		/// second-to-last, segment of each department address. For example, ".../cat-men/" splits
		/// to [..., "cat-men", ""], giving "cat-men". A department at ".../cat-men" matches on its
		/// last segment and one at ".../cat-men/" on its second-to-last. Returns the first match or
		/// null.
		/// </summary>
		public Category DepartmentFromApiList (string apiUrl){
			
			string[] apiSplit = apiUrl.Split ('/');
			string apiString;

			if(apiSplit[apiSplit.Count() - 1] == string.Empty){
				apiString =  apiSplit [apiSplit.Count () - 2];
			}else{
				apiString =  apiSplit [apiSplit.Count () - 1];
			}

			foreach (var department in Departments.Where(x => x.ApiUrl != null)) {

				//Strip any trailing appended category paths  
				string[] strippedDepartment = department.ApiUrl.Split('/');
				if(strippedDepartment[strippedDepartment.Count() - 1] != string.Empty && strippedDepartment[strippedDepartment.Count() - 1] == apiString){
					return department;
				}

				if (strippedDepartment [strippedDepartment.Count () - 2] == apiString) {
					return department; // found
				}
			}
			return null;
		}

		/// <summary>
		/// A new size clears the price.
		/// </summary>
		public void SelectSize (int index)
		{
			SelectedSize = Sizes?.ElementAtOrDefault (index);
			SelectedPrice = null;
		}

		public void SelectPrice (int index){
			SelectedPrice = PriceRanges?.ElementAtOrDefault (index);
		}

		/// <summary>
		/// Also switches SearchType to the filtered variant. The keyword is appended exactly as
		/// entered.
		/// </summary>
		string GenerateNonDepartmentSearch () {
			var sb = new StringBuilder (GetBaseApiUrl());
			SearchType = SearchType.IsSale() ?  SearchType.SaleWithFilter : SearchType.ClearanceWithFilter;
			sb.Append ("/search?Keyword=" + KeywordTerm);
			return sb.ToString();
		}

		/// <summary>
		/// Builds one of three shapes: keyword search, department category path, or a "*" keyword
		/// search. For example, with sale, no keyword, department men, category shirts and sort
		/// bst, the appends give "...sale/category/cat-men/_sub-shirts_isort-bst", and the later
		/// replace turns that into ".../cat-men/sub-shirts_isort-bst".
		/// </summary>
		public void GenerateAPIURL(){
			var sb = new StringBuilder (GetBaseApiUrl());

			if (!string.IsNullOrWhiteSpace (KeywordTerm)) {
				SearchType = SearchType.IsSale() ?  SearchType.SaleWithFilter : SearchType.ClearanceWithFilter;
				sb.Append ("/search?Keyword=" + KeywordTerm);
				if (SelectedDepartment != null || SelectedSort != null) {
					sb.Append ("&Filters=");
				}
				// Without a department the first filter begins with "_" right after "Filters=",
				// and the "=_" replace below removes it.
				if (SelectedDepartment != null){
					sb.Append ("cat-" + SelectedDepartment.Name);
				}
			} else if (SelectedDepartment != null) {

				SearchType = SearchType.IsSale() ?  SearchType.Sale : SearchType.Clearance;
				sb.Append ("/category/cat-" + SelectedDepartment.Name);
				if (SelectedCategory != null || SelectedSize != null || SelectedPrice != null || SelectedSort != null) {
					sb.Append ("/");
				}
			} else {
				SearchType = SearchType.IsSale() ?  SearchType.SaleWithFilter : SearchType.ClearanceWithFilter;
				// Assigned through the property, so "*" stays as KeywordTerm and appears in the
				// summary.
				KeywordTerm = "*";
				sb.Append ("/search?Keyword=" + KeywordTerm);
				if (SelectedSort != null) {
					sb.Append ("&Filters=");
				}
			}
			if (SelectedCategory != null) {
				sb.Append ("_sub-" + SelectedCategory.Name);
			}

			if (SelectedSize != null) {
				sb.Append ("_si-" + SelectedSize.Name);	
			}

			if (SelectedPrice != null) {
				sb.Append ("_pb-" + SelectedPrice.Name);	
			}
			if (SelectedSort != null) {
				sb.Append ("_isort-" + SelectedSort.Value);	
			}
				
			// Removes the underscore that precedes the first filter segment after a "/" or "=".
			sb.Replace ("/_", "/");
			sb.Replace ("=_", "=");
			CurrentApiUrl =  sb.ToString();
		}

		/// <summary>
		/// Apply the selected values to the SearchType and fire the search.
		/// </summary>
		public void ApplySelection ()
		{
			// Choosing the placeholder department leaves state unchanged and runs no search.
			if (selectedDepartment != null && selectedDepartment.DisplayName.Equals (allDepartmentsString, StringComparison.OrdinalIgnoreCase)) {
				return;
			}

			// Captured first so NewSale mode can swap in the keyword without changing the
			// department's own ApiUrl.
			var departmentApiUrl = selectedDepartment?.ApiUrl;
			if (!NewSale) {
				GenerateAPIURL ();
			} else if(!string.IsNullOrEmpty (keywordTerm) && selectedDepartment != null) {
				// In this mode, the search goes to the department's address with its "*"
				// placeholder swapped for the keyword. The shared Category keeps its "*" for the
				// next search.
				departmentApiUrl = selectedDepartment.ApiUrl.Replace ("*", keywordTerm);
			}
		
			// ClearFilterState drops the backup snapshot and sets FiltersCleared true; the next
			// assignment sets it false again, so listeners see both changes.
			ClearFilterState ();
			SearchSummaryText = BuildSearchSummaryText ();

			FiltersCleared = false;
			// With no keyword no search runs. In the default mode, with no keyword and no
			// department, GenerateAPIURL has already set the keyword to "*", so that search still
			// runs.
			if (GetResults != null && !keywordTerm.IsNullOrEmpty ()) {
				if (!NewSale) {
					GetResults (CurrentApiUrl, true, SearchType);
				} else if (selectedDepartment != null && !departmentApiUrl.IsNullOrEmpty ()) {
					GetResults (departmentApiUrl, true, SearchType);
				} else {
					// Used when no department is selected or its address is empty.
					GetResults (GenerateNonDepartmentSearch (), true, SearchType);
				}
			}
		}

		/// <summary>
		/// 45 per row, so 4 items give 180.
		/// </summary>
		public float TableViewEstimatedHeight (int ItemCount){
			return ItemCount * 45;
		}

		/// <summary>
		/// A second snapshot set, separate from the backup set; ApplySelection clears only the
		/// backup set.
		/// </summary>
		List<SubCategory> categoriesOriginal;
		List<FilterOption> sizesOriginal;
		List<FilterOption> priceRangesOriginal;
		string keywordTermOriginal;
		Category selectedDepartmentOriginal;
		SubCategory selectedCategoryOriginal;
		FilterOption selectedSizeOriginal;
		FilterOption selectedPriceOriginal;
		string searchSummaryTextOriginal;

		public void ClearOriginalFilterState () {
			categoriesOriginal = null;
			sizesOriginal = null;
			priceRangesOriginal = null;
			keywordTermOriginal = null;
			selectedDepartmentOriginal = null;
			selectedCategoryOriginal = null;
			selectedSizeOriginal = null;
			selectedPriceOriginal = null;
			searchSummaryTextOriginal = null;
		}

		/// <summary>
		/// Copies references only, so lists later changed in place, such as by a placeholder
		/// insert, also change inside the snapshot.
		/// </summary>
		public void BackupOriginalFilterState () {
			categoriesOriginal = categories;
			sizesOriginal = sizes;
			priceRangesOriginal = priceRanges;
			keywordTermOriginal = keywordTerm;
			selectedDepartmentOriginal = selectedDepartment;
			selectedCategoryOriginal = selectedCategory;
			selectedSizeOriginal = selectedSize;
			selectedPriceOriginal = selectedPrice;
			searchSummaryTextOriginal = searchSummaryText;
		}

		/// <summary>
		/// Lists are restored through their fields and raise no change; selections, keyword and
		/// summary go through properties and do raise one. Departments is not part of the snapshot.
		/// </summary>
		public void RestoreOriginalFilterState () {
			categories = categoriesOriginal;
			sizes = sizesOriginal;
			priceRanges = priceRangesOriginal;
			KeywordTerm = keywordTermOriginal;
			SelectedDepartment = selectedDepartmentOriginal;
			SelectedCategory = selectedCategoryOriginal;
			SelectedSize = selectedSizeOriginal;
			SelectedPrice = selectedPriceOriginal;
			SearchSummaryText = searchSummaryTextOriginal;
		}

		/// <summary>
		/// Leaves Departments, both snapshot sets and the placeholder flags untouched.
		/// </summary>
		public void ClearFilters () {
			Categories = null;
			Sizes = null;
			PriceRanges = null;
			KeywordTerm = null;
			SelectedDepartment = null;
			SelectedCategory = null;
			SelectedSize = null;
			SelectedPrice = null;
		}

		List<SubCategory> categoriesBak;
		List<FilterOption> sizesBak;
		List<FilterOption> priceRangesBak;
		string keywordTermBak;
		Category selectedDepartmentBak;
		SubCategory selectedCategoryBak;
		FilterOption selectedSizeBak;
		FilterOption selectedPriceBak;
		string searchSummaryTextBak;

		/// <summary>
		/// This method backs up the search criteria while the SaleClearance filter tablet controls
		/// are active in order to restore state when the popup is closed.
		/// </summary>
		public void BackupFilterState () {
			categoriesBak = categories;
			sizesBak = sizes;
			priceRangesBak = priceRanges;
			keywordTermBak = keywordTerm;
			selectedDepartmentBak = selectedDepartment;
			selectedCategoryBak = selectedCategory;
			selectedSizeBak = selectedSize;
			selectedPriceBak = selectedPrice;
			searchSummaryTextBak = searchSummaryText;
		}

		/// <summary>
		/// Restores the same way as RestoreOriginalFilterState, but from the backup set.
		/// </summary>
		public void RestoreFilterState () {
			categories = categoriesBak;
			sizes = sizesBak;
			priceRanges = priceRangesBak;
			KeywordTerm = keywordTermBak;
			SelectedDepartment = selectedDepartmentBak;
			SelectedCategory = selectedCategoryBak;
			SelectedSize = selectedSizeBak;
			SelectedPrice = selectedPriceBak;
			SearchSummaryText = searchSummaryTextBak;
		}


		/// <summary>
		/// Besides emptying the backup set, sets FiltersCleared to true.
		/// </summary>
		public void ClearFilterState () {
			categoriesBak = null;
			sizesBak = null;
			priceRangesBak = null;
			keywordTermBak = null;
			selectedDepartmentBak = null;
			selectedCategoryBak = null;
			selectedSizeBak = null;
			selectedPriceBak = null;
			searchSummaryTextBak = null;
			FiltersCleared = true;
		}


		/// <summary>
		/// Builds the summary under the breadcrumb display in the Search screen.
		/// </summary>
		/// <returns>The search summary text.</returns>
		public string BuildSearchSummaryText () {
			// For example, keyword "boots", department "Men" and size "10" give "\"boots\", Men,
			// 10, ", and the final two characters are cut to "\"boots\", Men, 10".
			var sb = new StringBuilder ();

			if (!string.IsNullOrEmpty (KeywordTerm)) {
				sb.Append ("\"" + KeywordTerm + "\", ");
			}
			if (!string.IsNullOrEmpty (SelectedDepartment?.DisplayName)) {
				sb.Append (SelectedDepartment.DisplayName + ", ");
			}
			if (!string.IsNullOrEmpty (SelectedCategory?.DisplayName)) {
				sb.Append (SelectedCategory.DisplayName + ", ");
			}
			if (!string.IsNullOrEmpty (SelectedSize?.Description)) {
				sb.Append (SelectedSize.Description + ", ");
			}
			if (!string.IsNullOrEmpty (SelectedPrice?.Description)) {
				sb.Append (SelectedPrice.Description  + ", ");
			}
			if (sb.Length == 0) {
				return string.Empty;
			}
			return sb.ToString().Substring (0, sb.ToString ().Length  - 2);
		}

		/// <summary>
		/// Extracts the search criteria from the API URL.
		/// </summary>
		void ExtractSearchCriteriaFromApiUrl () {
			// With no address nothing is extracted, and the initial values keep whatever they held
			// before.
			if (string.IsNullOrWhiteSpace (CurrentApiUrl)) {
				return;
			}
			if (SearchType.IsKeyword() || SearchType == SearchType.Blank) {
				if (string.IsNullOrEmpty (KeywordTerm)) {
					// For ".../search?keyword=boots&filters=cat-men_si-10", lower-casing and
					// splitting on "keyword=" and "&" gives [".../search?", "boots",
					// "filters=cat-men_si-10"], so index 1 is "boots".
					KeywordTerm = CurrentApiUrl?.ToLower()?.Split(new string[]{"keyword=", "&"}, StringSplitOptions.RemoveEmptyEntries)?.ElementAtOrDefault (1);
				}
				Dictionary<string,string> parameters = null;
				if (CurrentApiUrl?.ToLower ().Contains ("filters") == true) {
					// Splitting the same address on "filters=" and "&" puts "cat-men_si-10" at
					// index 1. That is split on "_" and then "-" into {cat: men, si: 10}. A
					// repeated key makes ToDictionary throw.
					parameters = CurrentApiUrl?.ToLower ()?.Split (new string[] { "filters=", "&" }, StringSplitOptions.RemoveEmptyEntries)
						?.ElementAtOrDefault (1)?.Split ('_')
						?.Select (x => x.Split ('-'))
						?.ToDictionary (x => x?.ElementAtOrDefault(0) ?? "", x => x?.ElementAtOrDefault(1) ?? "");
				}
				initialDepartment = parameters != null && parameters.ContainsKey ("cat") ? parameters["cat"] : null;
				initialCategory = parameters != null && parameters.ContainsKey ("sub") ? parameters["sub"] : null;
				initialSize = parameters != null && parameters.ContainsKey ("si") ? parameters["si"] : null;
				initialPrice = parameters != null && parameters.ContainsKey ("pb") ? parameters["pb"] : null;
			} else {
				// Category addresses carry no keyword, so any previous keyword is cleared.
				KeywordTerm = null;
				initialDepartment = null;
				string[] apiSplit = null;
				Dictionary<string,string> parameters = null;
				if (CurrentApiUrl?.ToLower ().Contains ("cat-") == true) {
					// In a category address the department is the text between "cat-" and the welvalin
					// "/". For ".../category/cat-men/sub-shirts_si-10" that is "men".
					initialDepartment = CurrentApiUrl?.ToLower ().Split (new string[] { "cat-" }, StringSplitOptions.RemoveEmptyEntries)?[1]?.Split ('/')?[0];
					// Here empty entries are kept. For ".../category/cat-men/sub-shirts_si-10",
					// the text after "cat-" splits into ["men", "sub-shirts_si-10"], and the
					// second part becomes {sub: shirts, si: 10}.
					apiSplit = CurrentApiUrl?.ToLower ().Split (new string[] { "cat-" }, StringSplitOptions.None)?[1]?.Split ('/');
					if (apiSplit != null && apiSplit.Length > 1) {
						parameters = apiSplit?.ElementAtOrDefault (1)?.Split ('_')?.Select (x => x.Split ('-'))?.ToDictionary (x => x?.ElementAtOrDefault (0) ?? "", x => x?.ElementAtOrDefault (1) ?? "");
					}
				}
				initialCategory = parameters != null && parameters.ContainsKey ("sub") ? parameters ["sub"] : null;
				initialSize = parameters != null && parameters.ContainsKey ("si") ? parameters ["si"] : null;
				initialPrice = parameters != null && parameters.ContainsKey ("pb") ? parameters ["pb"] : null;

			}
		}
		/// <summary>
		/// Sets the search type in response to the segemented switch value.
		/// </summary>
		/// <param name="segmentValue">Segment value (0 = Clearance/Sale, 1 = Clearance/Sale Out Now).</param>
		public void SearchTypeChange (int segmentValue) {
			// Keeps the sale or clearance family and drops any filtered variant.
			var sale = SearchType.IsSale ();
			if (segmentValue == 0) {
				SearchType = sale ?  SearchType.Sale : SearchType.Clearance;
			} else {
				SearchType = sale ? SearchType.Sale : SearchType.Clearance;
			}
		}

		/// <summary>
		/// Gets the base API URL for Clearance or Sale.
		/// </summary>
		/// <returns>The base API URL.</returns>
		string GetBaseApiUrl() {
			// The suffix is appended directly to BaseAddress with no separator added.
			string searchTypeString = SearchType.IsSale() ? "sale" : "clearance";
			return catalogueService.BaseAddress + searchTypeString;
		}
	}
}
