/*
 * Builds the tablet product-detail screen from product, outfit, spread and image data.
 * BuildAdditionalPropertiesForTabletVM picks the active colour and fit, then fills the bound
 * properties: images, item code, price, sizes and which pickers to show. It ends by awaiting
 * GetReview. In the style-with case, images, item code and price come straight from the caller;
 * otherwise they are derived from the shot, the styles and the active colour. Size options are
 * cached in ItemSizes, keyed by a colour's raw item number or, for clearance items, by ItemNumber,
 * and ActiveOptions is looked up from that cache. Order matters: ActiveSubStyle must be set before
 * colour and fit selection, SelectedCustomColour before LoadSizeData, and the sizes before the
 * picker flags.
 */
using System;
using TelmeZo.Models;
using TotalPlatformCommon.Shared.Models;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Microsoft.AppCenter.Crashes;
using TelmeZo.Extensions;

namespace TelmeZo.ViewModels
{
	public class TabletProductPageDetailsViewModel : ProductPageDetailsViewModel
	{
		public TabletProductPageDetailsViewModel() : base()
		{
		}

		private string originalLeadProductImageUrl;
		/// <summary>
		/// The image URL of the lead item in the current outfit if there is one
		/// </summary>
		public string OriginalLeadProductImageUrl
		{
			get { return originalLeadProductImageUrl; }
			set { RaiseAndUpdate(ref originalLeadProductImageUrl, value); }
		}

		private string productDescription;
		public string ProductDescription
		{
			get { return productDescription; }
			set { RaiseAndUpdate(ref productDescription, value); }
		}

		private string descriptionHtml;
		public string DescriptionHtml
		{
			get { return descriptionHtml; }
			set { RaiseAndUpdate(ref descriptionHtml, value); }
		}

		private List<string> collectionViewImageUrls;
		public List<string> CollectionViewImageUrls
		{
			get { return collectionViewImageUrls; }
			set { RaiseAndUpdate(ref collectionViewImageUrls, value); }
		}

		/// <summary>
		/// The image URLs used in the CAT to show the item as a preview
		/// </summary>
		/// <value>The collection view thumb nail urls.</value>
		public List<string> CollectionViewThumbNailUrls { get; set; }

		/// <summary>
		/// Reset to an empty list on each build, then replaced by CreateCollectionViewImageUrls or
		/// by the caller's zoom URLs in the style-with case.
		/// </summary>
		public List<string> ZoomImageUrls;

		/// <summary>
		/// Read by GetStyleWithImageUrls as the prefix of every style-with image URL; this class
		/// never assigns it.
		/// </summary>
		public string ImageBaseURL;

		public List<Style> Styles;

		private bool hideStylePicker;
		public bool HideStylePicker
		{
			get { return hideStylePicker; }
			set { RaiseAndUpdate(ref hideStylePicker, value); }
		}

		private bool hideSizePicker;
		public bool HideSizePicker
		{
			get { return hideSizePicker; }
			set { RaiseAndUpdate(ref hideSizePicker, value); }
		}

		private bool hideColourPicker;
		public bool HideColourPicker
		{
			get { return hideColourPicker; }
			set { RaiseAndUpdate(ref hideColourPicker, value); }
		}

		private int currentlySelectedCollectionViewItem;
		public int CurrentlySelectedCollectionViewItem
		{
			get { return currentlySelectedCollectionViewItem; }
			set { RaiseAndUpdate(ref currentlySelectedCollectionViewItem, value); }
		}

		private string activeProductFit;
		public string ActiveProductFit
		{
			get { return activeProductFit; }
			set { RaiseAndUpdate(ref activeProductFit, value); }
		}

		private string[] productFits;
		public string[] ProductFits
		{
			get { return productFits; }
			set { RaiseAndUpdate(ref productFits, value); }
		}

		private string colourSwatchImageUrl;

		public string ColourSwatchImageUrl
		{
			get { return colourSwatchImageUrl; }
			set { RaiseAndUpdate(ref colourSwatchImageUrl, value); }
		}

		private CustomColor selectedCustomColour;
		public CustomColor SelectedCustomColour
		{
			get { return selectedCustomColour; }
			// Setting this also sets ActiveCustomColor, so the two stay in step.
			set
			{
				RaiseAndUpdate(ref selectedCustomColour, value);
				ActiveCustomColor = value;
			}
		}

		private string[] customColours;
		public string[] CustomColours
		{
			get { return customColours; }
			set { RaiseAndUpdate(ref customColours, value); }
		}

		private string itemCode;
		public string ItemCode
		{
			get { return itemCode; }
			set { RaiseAndUpdate(ref itemCode, value); }
		}

		private string[] availableSizes;
		public string[] AvailableSizes
		{
			get { return availableSizes; }
			set { RaiseAndUpdate(ref availableSizes, value); }
		}

		public Style ActiveStyle { get; set; }

		public int PageNumber { get; set; }

		public Spread Spread { get; set; }

		public Content Content { get; set; }

		public string SortBy { get; set; }

		public string ProductId { get; set; }

		public string Description { get; set; }

		private List<ProductCellObject> productData;

		public List<ProductCellObject> ProductData
		{
			get { return productData; }
			set { RaiseAndUpdate(ref productData, value); }
		}

		private bool isFavourite;
		public bool IsFavourite
		{
			get { return isFavourite; }
			set { RaiseAndUpdate(ref isFavourite, value); }
		}

		private bool shouldShowSavedText;
		/// <summary>
		/// Stored in the shouldShowSavedText field.
		/// </summary>
		public bool ShouldHideSavedText
		{
			get { return shouldShowSavedText; }
			set { RaiseAndUpdate(ref shouldShowSavedText, value); }
		}

		/// <summary>
		/// Ranges from 0 to 3, one for each picker that is not hidden.
		/// </summary>
		private int amountOfPickersRequired;
		public int AmountOfPickersRequired
		{
			get { return amountOfPickersRequired; }
			set { RaiseAndUpdate(ref amountOfPickersRequired, value); }
		}

		public async Task BuildAdditionalPropertiesForTabletVM(
			string[] customColours,
			Shot shot,
			Spread spread,
			string productName,
			string productDescription,
			List<Style> styles,
			Content content,
			string sortBy,
			string productId,
			string description,
			List<ProductCellObject> data,
			string originalLeadProduct,
			SubStyle activeSubStyle,
			string itemNumber,
			Department department,
			List<string> imageUrls,
			List<string> imageZoomUrls,
			string newPrice,
			string newItemCode
			)
		{
			Content = content;
			ProductName = productName;
			ProductDescription = productDescription;
			ActiveSubStyle = activeSubStyle;
			// Style-with matches the dashed item code exactly and is case-sensitive. The other
			// branch ignores case and falls back to LeadProductWithDash when the dashed code is
			// empty.
			if (IsStyleWith)
			{
				ActiveCustomColor = ActiveSubStyle?.Colours?.FirstOrDefault(cc => cc.ItemNumber.Equals(newItemCode.AddDashesInItemCode()));
			}
			else
			{
				ActiveCustomColor = ActiveSubStyle?.Colours?.FirstOrDefault(cc =>
							cc.ItemNumber.Equals(string.IsNullOrEmpty(newItemCode.AddDashesInItemCode()) ? LeadProductWithDash : newItemCode.AddDashesInItemCode(), StringComparison.OrdinalIgnoreCase));
			}

			// Gives one fit per sub-style of the lead style, or null when there is no lead style
			// or it has no sub-styles.
			ProductFits = LeadStyle?.SubStyle?.Select(x => x.Fit)?.ToArray();

			// Replaced later by the customColours argument, and replaced again inside
			// SetInitialActiveCustomColour when the sub-style has colours.
			CustomColours = ActiveSubStyle?.Colours?.Select(c => c.Colour).ToArray();

			Styles = styles;

			SortBy = sortBy;

			ProductId = productId;

			Description = description;

			// Must run after ProductFits is set, because SetInitialProductFit falls back to the
			// first fit when there is no active sub-style.
			ActiveProductFit = SetInitialProductFit();

			ProductData = data;
			OriginalLeadProduct = originalLeadProduct;
			Department = department;
			ZoomImageUrls = new List<string>();
			Spread = spread;
			int pageNumber;
			// A null or non-numeric page leaves pageNumber at 0; CreateImageURL passes PageNumber
			// into every shot image URL.
			Int32.TryParse(Spread?.Page, out pageNumber);
			PageNumber = pageNumber;
			CustomColours = customColours;
			// This assignment also overwrites ActiveCustomColor through the property setter.
			SelectedCustomColour = SetInitialActiveCustomColour();
			CollectionViewThumbNailUrls = new List<string>();

			if (!IsStyleWith)
			{
				// ItemCode must be set before CreateCollectionViewImageUrls, because its clearance
				// branch compares colours against the itemCode field.
				ItemCode = ActiveCustomColor?.ItemNumber ?? LeadStyle.Target;
				CollectionViewImageUrls = CreateCollectionViewImageUrls(shot);

				if (Styles != null)
				{
					// Price preference: first the style whose Target equals the dashed original
					// lead product, then the active colour's cost, then the lead style's cost.
					ProductPrice = Styles.Where(x => x.Target.Equals(originalLeadProduct?.AddDashesInItemCode(), StringComparison.OrdinalIgnoreCase)).FirstOrDefault()?.FormattedCost ?? ActiveCustomColor?.FormattedCost ?? LeadStyle?.FormattedCost;
				}
				else
				{
					ProductPrice = ActiveCustomColor?.FormattedCost ?? LeadStyle.FormattedCost;
				}
			}
			else
			{
				// If it's style with it uses different image URLs
				CollectionViewImageUrls = imageUrls;
				ZoomImageUrls = imageZoomUrls;

				// also use a different item code and price
				ItemCode = newItemCode;
				ProductPrice = newPrice;
			}

			// LoadSizeData contains no await, so it finishes before this call returns even though
			// the call is not awaited.
			LoadSizeData();
			SetAvailableSizes();

			if (FavouriteDetails != null)
			{
				IsFavourite = true;
			}

			HideStylePicker = string.IsNullOrEmpty(ActiveProductFit);
			// A single colour, or none, means there is nothing to choose, so the colour picker is
			// hidden.
			HideColourPicker = CustomColours.Length <= 1;
			HideSizePicker = ItemSizes.Count <= 0;

			SetAmountOfPickersRequired();
			await GetReview();
		}

		/// <summary>
		/// Starts at three pickers and subtracts one for each hidden one. For example, hidden style
		/// and colour pickers leave a count of 1.
		/// </summary>
		void SetAmountOfPickersRequired()
		{
			int count = 3;
			if (HideStylePicker)
			{
				count--;
			}
			if (HideColourPicker)
			{
				count--;
			}
			if (HideSizePicker)
			{
				count--;
			}

			AmountOfPickersRequired = count;
		}

		public void UpdateProductCost()
		{
			// Price fallback order: the selected size option, then the lead style's cost, then the
			// first available option.
			ProductPrice = ActiveOption?.FormattedPrice ?? LeadStyle?.FormattedCost ?? ActiveOptions?.First().FormattedPrice;
		}

		public void UpdateProductItemNumber()
		{
			ItemCode = ActiveCustomColor?.ItemNumber ?? LeadStyle.Target;
		}

		public void UpdateActiveOptions()
		{
			// TryGetValue sets ActiveOptions to null when the key is absent. The key is the
			// selected colour's raw item number, or ItemNumber when no colour is selected.
			ItemSizes.TryGetValue(SelectedCustomColour?.RawItemNumber ?? ItemNumber, out ActiveOptions);
		}

		public void UpdateColourSwatchUrl()
		{
		}

		/// <summary>
		/// Fills ItemSizes lazily, and checks each key before adding it so that repeated calls
		/// never add a duplicate. Non-clearance items cache the selected colour's options under its
		/// raw item number; clearance items cache their options under ItemNumber.
		/// </summary>
		public override async Task LoadSizeData()
		{
			if (ItemSizes == null)
			{
				ItemSizes = new Dictionary<string, List<ItemInfoOption>>();
			}

			if (ClearanceItemInfoItem == null)
			{
				if (SelectedCustomColour != null && !ItemSizes.Keys.Contains(SelectedCustomColour.RawItemNumber))
				{
					ItemSizes.Add(SelectedCustomColour.RawItemNumber, SelectedCustomColour.Options.Select(x => new ItemInfoOption(x)).ToList());
				}
			}
			else
			{
				if (!ItemSizes.Keys.Contains(ItemNumber))
				{
					ItemSizes.Add(ItemNumber, ClearanceItemInfoItem.ItemOptions.ToList());
				}
			}
		}

		/// <summary>
		/// Re-selects a colour for the active sub-style and then reloads sizes.
		/// </summary>
		public void LoadColours()
		{
			if (ActiveSubStyle?.Colours != null)
			{
				var index = 0;
				if (ActiveSubStyle.IsDefault || FavouriteDetails != null || SelectedCustomColour != null)
				{
					// IndexOf returns -1 when the selected colour is not in the list.
					// ElementAtOrDefault(-1) then gives null, so the first colour is chosen.
					index = ActiveSubStyle.Colours.IndexOf(SelectedCustomColour);
				}

				// Writes the backing field directly, so no change notification is raised for
				// CustomColours here.
				customColours = ActiveSubStyle.Colours.Select(c => c.Colour).ToArray();
				var cc = ActiveSubStyle.Colours.ElementAtOrDefault(index);
				if (cc == null)
				{
					SelectedCustomColour = ActiveSubStyle.Colours.First();
				}
				else
				{
					SelectedCustomColour = cc;
				}
			}

			LoadSizes();
		}

		/// <summary>
		/// Returns one picker option per colour of the active sub-style, in list order, each
		/// pairing the colour name with its swatch URL.
		/// </summary>
		public List<ColourPickerOption> GetAllColourSwatchImageUrls()
		{
			var colourSwatchList = new List<ColourPickerOption>();

			foreach (var colour in ActiveSubStyle.Colours)
			{
				colourSwatchList.Add(new ColourPickerOption(colour.Colour, colour.SwatchImageUrl));
			}

			return colourSwatchList;
		}

		/// <summary>
		/// A non-empty SearchTarget takes precedence over the selected colour as the lookup key. An
		/// empty cache hides the style picker.
		/// </summary>
		public void LoadSizes()
		{
			LoadSizeData();

			if (ItemSizes.Count > 0)
			{
				if (string.IsNullOrEmpty(SearchTarget))
				{
					ItemSizes.TryGetValue(SelectedCustomColour?.RawItemNumber ?? ItemNumber, out ActiveOptions);
				}
				else
				{
					ItemSizes.TryGetValue(SearchTarget, out ActiveOptions);
				}
			}
			else
			{
				HideStylePicker = true;
			}


			// Retries the lookup with the colour or ItemNumber key, for example when the
			// SearchTarget key was not found.
			if (ActiveOptions == null)
			{
				UpdateActiveOptions();
			}
		}

		/// <summary>
		/// Same lookup as LoadSizes, but an empty cache hides the size picker. It then turns each
		/// option into a display string for AvailableSizes.
		/// </summary>
		public void SetAvailableSizes()
		{
			UpdateActiveOptions();

			if (ItemSizes.Count > 0)
			{
				if (string.IsNullOrEmpty(SearchTarget))
				{
					ItemSizes.TryGetValue(SelectedCustomColour?.RawItemNumber ?? ItemNumber, out ActiveOptions);
				}
				else
				{
					ItemSizes.TryGetValue(SearchTarget, out ActiveOptions);
				}
			}
			else
			{
				HideSizePicker = true;
			}

			if (ActiveOptions == null)
			{
				UpdateActiveOptions();
			}


			// Counts distinct trimmed prices. Options priced "10.00" and "12.00 " give two, so
			// each label is formatted with its price.
			var isAvailableInMultiplePrices = (ActiveOptions.Select(ao => ao.Price.Trim()).Distinct()?.Count() ?? 1) > 1;

			var options = new List<string>();
			foreach (var option in ActiveOptions)
			{
				options.Add(option.AvailabilityFormattedString(isAvailableInMultiplePrices));
			}

			AvailableSizes = options.ToArray();
		}

		/// <summary>
		/// The active sub-style's fit wins. Otherwise the first fit is used when it is non-empty.
		/// An empty result hides the style picker.
		/// </summary>
		private string SetInitialProductFit()
		{
			if (ActiveSubStyle != null)
			{
				return ActiveSubStyle.Fit;
			}
			else if (ProductFits != null && ProductFits.Length > 0 && ProductFits.ElementAt(0) != String.Empty)
			{
				return ProductFits.First();
			}
			return String.Empty;
		}

		/// <summary>
		/// Mirrors LoadColours but starts from ActiveCustomColor and returns the choice instead of
		/// assigning it. When the colour is missing, the index is -1 and the first colour is
		/// returned. With no colours it returns null.
		/// </summary>
		private CustomColor SetInitialActiveCustomColour()
		{
			if (ActiveSubStyle?.Colours != null)
			{
				var index = 0;
				if (ActiveSubStyle.IsDefault || FavouriteDetails != null || ActiveCustomColor != null)
				{
					index = ActiveSubStyle.Colours.IndexOf(ActiveCustomColor);
				}

				CustomColours = ActiveSubStyle?.Colours?.Select(c => c.Colour).ToArray();
				var cc = ActiveSubStyle.Colours.ElementAtOrDefault(index);
				if (cc == null)
				{
					return (ActiveSubStyle.Colours.First());
				}
				else
				{
					return cc;
				}
			}

			return null;
		}

		/// <summary>
		/// Only the original lead product outside style-with gets the full set of shot zoom images;
		/// any other colour shows just its own image.
		/// </summary>
		public void UpdateCollectionViewImageUrls()
		{
			if (SelectedCustomColour.RawItemNumber == OriginalLeadProduct && !IsStyleWith)
			{
				CollectionViewImageUrls = CreateImageURL(ValidImageType.ShotZoom);
				return;
			}

			CollectionViewImageUrls = new List<string>() { SelectedCustomColour.ImageUrl };
		}

		private List<string> CreateCollectionViewImageUrls(Shot shot)
		{
			var collectionViewImageUrls = new List<string>();

			if (!IsStyleWith)
			{
				// Compares targets ignoring case.
				var leadStyle = shot?.Styles?.Where(s => s.Target.ToLower() == LeadProductWithDash?.ToLower()).FirstOrDefault();
				// If the style in the shot does not match the lead style for this outfit then it means the style is a clearance style

				if (leadStyle == null)
				{
					// Searches every colour in the shot. If several match the item code with
					// dashes removed, the last one wins.
					foreach (var style in shot.Styles)
					{
						foreach (var subStyle in style.SubStyle)
						{
							foreach (var colour in subStyle.Colours)
							{
								if (colour.ItemNumber.RemoveDashesInItemCode() == itemCode.RemoveDashesInItemCode())
								{
									ZoomImageUrls = new List<string>() { colour.ImageUrl };
									collectionViewImageUrls = new List<string>() { colour.ImageUrl };
								}
							}
						}
					}
				}
				else
				{
					// Add the image to the collection view image list
					if (!string.IsNullOrEmpty(leadStyle?.ImageUrl))
					{
						ZoomImageUrls = new List<string>() { leadStyle.ImageUrl };
						collectionViewImageUrls = new List<string>() { leadStyle.ImageUrl };
					}

					// Only if there is more than one image for this outfit should we create the image URLs
					// using the CreateImageURL method
					if (shot?.Media?.MediaItems?.Count > 1)
					{
						collectionViewImageUrls = CreateImageURL(ValidImageType.iPhoneZoom);
						ZoomImageUrls = CreateImageURL(ValidImageType.ShotZoom);
					}
				}
			}
			else
			{
				// Finds the style in the spread's first shot whose Target equals the dashed item
				// code, then builds list and zoom URLs from it.
				var leadStyle = Spread?.Shots?.FirstOrDefault()?.Styles?.Where(x => x.Target == itemCode.AddDashesInItemCode())?.FirstOrDefault();
				collectionViewImageUrls = GetStyleWithImageUrls(leadStyle.Target, ValidImageType.iPhoneZoom);
				ZoomImageUrls = GetStyleWithImageUrls(leadStyle.Target, ValidImageType.ShotZoom);
			}

			return collectionViewImageUrls;
		}

		public void ChangeZoomImageURLToCurrentImageURL()
		{
			ZoomImageUrls = new List<string>() { SelectedCustomColour.ImageUrl };
		}

		/// <summary>
		/// With Content present, ShotZoom builds typed zoom URLs and any other type builds size-560
		/// URLs. Without Content, clearance media is used with "Sale/" stripped from its base URL.
		/// Any other case returns null rather than an empty list.
		/// </summary>
		public List<string> CreateImageURL(ValidImageType imageType)
		{
			var imageUrls = new List<string>();
			if (Content != null)
			{
				if (Content?.Media?.MediaItems != null)
				{
					return Content.Media.MediaItems.Select(mi =>
					{
						if (imageType == ValidImageType.ShotZoom)
						{
							return mi.GetImageUrlOfType(imageType, Content?.Media?.ImageBaseUrl, PageNumber);
						}
						else
						{
							return mi.GetImageUrlOfSize(560, Content.Media.ImageBaseUrl, PageNumber);
						}
					}).ToList();
				}
			}
			else
			{
				if (ClearanceItemInfoItem != null)
				{
					var imageBaseURL = ClearanceItemInfoItem?.Media?.ImageBaseUrl?.Replace("Sale/", string.Empty);
					if (imageBaseURL != null)
					{
						return ClearanceItemInfoItem?.Media?.MediaItems.Select(mi =>
						{
							return mi.GetImageUrlFromBase(imageBaseURL);
						}).ToList();
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Builds one URL per media item of the style whose Target equals itemCode. For ShotZoom,
		/// the path holds the enum name, the page reference and the file name.
		/// </summary>
		public List<string> GetStyleWithImageUrls(string itemCode, ValidImageType imageType)
		{
			var style = Styles?.Where(s => s.Target == itemCode).FirstOrDefault();
			if (style != null && style.Media != null)
			{
				var imageUrls = new List<string>();
				foreach (var mediaItem in style.Media.MediaItems)
				{
					string imageItemUrl;
					if (imageType == ValidImageType.ShotZoom)
					{
						imageItemUrl = String.Format("{0}/{1}/{2}/{3}", ImageBaseURL, imageType,
									  style.PageReference,
						              mediaItem.FileName);
					}
					else
					{
						imageItemUrl = ImageBaseURL + "/outfit/560/" + style.PageReference + "/" + mediaItem.FileName;
					}

					imageUrls.Add(imageItemUrl);
				}

				return imageUrls;
			}

			// With no matching style or media, it falls back to a single default product image at
			// size 560 named by the dash-free code; for example "123-456" becomes "123456.jpg".
			itemCode = itemCode.Replace("-", "");

			return new List<string>() { ClientSession.Current.AppConfig.CdnUrl + "/common/items/default/default/ItemImages/product/" + "560" + "/" + itemCode + ".jpg" };
		}

		/// <summary>
		/// Flips the local flag after the base call; the saved text is hidden whenever the item is
		/// not a favourite.
		/// </summary>
		public override void AddToFavourites()
		{
			base.AddToFavourites();
			IsFavourite = !IsFavourite;
			ShouldHideSavedText = !IsFavourite;
		}

		public override void AddToBag()
		{
			base.AddToBag();
		}

		public void CheckFavouriteStatus()
		{
			// With no FavFunction set, the item counts as not a favourite.
			IsFavourite = FavFunction?.Invoke(ActiveCustomColor.ItemNumber, ActiveSubStyle.Fit, ActiveCustomColor.Colour) ?? false;
			ShouldHideSavedText = true;
		}
	}
}
