/*
 * String constants naming each screen fragment, for code that needs a fixed text identifier per
 * screen. Being const, each value is copied into the code that uses it at compile time, so callers
 * in another assembly must be rebuilt to see a change. The values follow no single pattern: some
 * end in "Fragment", two start with "FragmentTag" and several are the bare name. Use the constant
 * rather than retyping the string. Two members are marked Obsolete, so any use of them raises a
 * compiler warning.
 */
using System;
namespace NorviVio.Constants
{
	public class FragmentTags
	{
		public const string Home = "HomeFragment";
		public const string NavigationBar = "NavigationBarFragment";
		public const string BraritraCard = "BraritraCardFragment";
		public const string FavouritesPhone = "FavouritesPhoneFragment";
		public const string BarcodeScanner = "BarcodeScannerFragment";
		public const string BarcodeManualEntry = "BarcodeManualEntryFragment";
		public const string BarcodeRecentScans = "BarcodeRecentScansFragment";
		public const string BarcodeNotFound = "BarcodeNotFoundFragment";
		public const string SaleClearanceStoreFront = "SaleClearanceStoreFrontFragment";
		public const string SaleClearanceResults = "SaleClearanceResultsFragment";
		public const string AZBrands = "AZBrandsFragment";
		public const string SearchResults = "SearchResultsFragment";
		/// <summary>
		/// Obsolete without the error flag only warns, so code using this tag still compiles and
		/// gets the value.
		/// </summary>
		[Obsolete("To be removed")]
		public const string SpreadsPhone = "SpreadsPhoneFragment";
		[Obsolete("To be removed")]
		public const string BrowseCollections = "BrowseCollectionsFragment";
		public const string MyAccount = "MyAccountFragment";
		public const string QuickshopPhone = "QuickshopPhoneFragment";
		/// <summary>
		/// This value and ProductPage omit the Fragment suffix, while the two SBC options and
		/// more-info tags below start with FragmentTag instead.
		/// </summary>
		public const string SBCProductPage = "SBCProductPage";
		public const string ProductPage = "ProductPage";
		public const string SBCProductOptionsPage = "FragmentTagSBCProductOptionsPage";
		public const string SBCProductMoreInfoPage = "FragmentTagSBCProductMoreInfoPage";
		public const string ProductDescription = "ProductDescription";
		public const string ProductDetails = "ProductDetails";
		public const string ProductReviews = "ProductReviews";
		public const string CheckOut = "CheckOut";
		public const string StoreLocator = "StoreLocator";
		public const string Help = "HelpFragment";
		public const string HelpInternational = "HelpInternationalFragment";
		public const string PhoneSizingGuide = "PhoneSizingGuideFragment";
		public const string BraritraWebView = "BraritraWebViewFragment";
		public const string BraritraPin = "BraritraPinFragment";
		public const string BraritraExperian = "BraritraExperianFragment";
		public const string SelectCountryInfo = "SelectCountryInfoFragment";
		public const string ContingencyPhone = "ContingencyPhoneFragment";
		public const string KeywordSearch = "KeywordSearchFragment";
		public const string ProductImageZoom = "ProductImageZoomFragment";
		public const string SaleClearanceStoreFrontFilter = "SaleClearanceStoreFrontFilterFragment";
		public const string SearchResultsFilter = "SearchResultsFilterFragment";
		public const string CustomerChat = "CustomerChatFragment";
	}
}
