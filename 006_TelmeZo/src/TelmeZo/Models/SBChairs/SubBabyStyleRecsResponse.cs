/*
 * Plain data shapes for product page content: foot options, item imagery, feature properties and
 * related links. None of them holds any logic, so every value stays exactly as whatever filled it
 * set it. Note that Feet's Sequence is an int while the Sequence in ItemImagery and RelatedLink is
 * a string.
 */
namespace TelmeZo.Models.SBChairs
{
	public class Feet
	{
		public string Title { get; set; }

		public bool Selected { get; set; }

		public int Sequence { get; set; }

		public string URL { get; set; }

		public string ImageFileName { get; set; }
	}

	/// <summary>
	/// Image, ImageThumb and ImageZoom sit next to their path and suffix parts. Nothing here joins
	/// the parts together or checks that they agree.
	/// </summary>
	public class ItemImagery
	{
		public string Key { get; set; }

		public string Sequence { get; set; }

		public string ImagePath { get; set; }

		public string ImageFilename { get; set; }

		public string ZoomPath { get; set; }

		public string ZoomSuffix { get; set; }

		public string ThumbPath { get; set; }

		public string ThumbSuffix { get; set; }

		public string Image { get; set; }

		public string ImageThumb { get; set; }

		public string ImageZoom { get; set; }
	}

	/// <summary>
	/// Every flag here, such as findInStoreEnabled or videoEnabled, is a string and not a bool. A
	/// caller has to compare the text to read it.
	/// </summary>
	public class Properties
	{
		public string view360Folder { get; set; }
		public string view360Title { get; set; }
		public string videoReference { get; set; }
		public string fileMultiBuy { get; set; }
		public string findInStoreAvailable { get; set; }
		public string findInStoreEnabled { get; set; }
		public string findInStoreURL { get; set; }
		public string zoomImageEnabled { get; set; }
		public string videoEnabled { get; set; }
		public string v360Enabled { get; set; }
		public string printEnabled { get; set; }
		public string reviewsEnabled { get; set; }
		public string availabilityEnabled { get; set; }
		public string buySamplesEnabled { get; set; }
		public string buySamplesURL { get; set; }
		public string urlType { get; set; }
		public string swatchOrderEnabled { get; set; }
		public string pinnedTabsEnabled { get; set; }
		public string pinnedTabProductDesc { get; set; }
		public string fileSofaDimensions { get; set; }
	}

	/// <summary>
	/// Sequence is text, so sorting by it goes by characters: "10" comes before "9".
	/// </summary>
	public class RelatedLink
	{
		public string LogicalCode { get; set; }
		public string LinkType { get; set; }
		public string Title { get; set; }
		public string Sequence { get; set; }
		public string URL { get; set; }
		public string QueryString { get; set; }
		public string ModalTitle { get; set; }
		public string ModalDescription { get; set; }
		public string ModalChildTitle { get; set; }
	}
}
