using Newtonsoft.Json;
using System.Collections.Generic;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
	/// <summary>
	/// Price, Composition and StyleID stay strings as received; nothing here parses or trims them,
	/// so any prefix removal on Price happens outside this class. Logos and SubStyle start as empty
	/// lists while Media starts null, so callers must null-check Media but can enumerate the lists
	/// directly unless the JSON sends null.
	/// </summary>
	public class ProductInfo
	{
		/// <summary>
		/// This is the Item's Name or Title 
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// This gets the string value of the Items's price.
		/// The API returns the price and a currency code, as usual,
		/// but we will also switch theis out, based on the Currency code obtained 
		/// from the app-scoped API SessionId call (Currency is in there)
		/// in an extension called GetPricByCurrency().
		/// 
		/// Note that a single API Op-scoped price cann return a '{Name}: £27.00', so we'll trim the prefix if necessary
		/// </summary>
		public string Price { get; set; }
		
		/// <summary>
		/// This is the main product description
		/// </summary>
		public string DescriptionText { get; set; }

		/// <summary>
		/// Short description usually appears underneath 'Select Color and Size'
		/// </summary>
		public string ShortDescription { get; set; }

		/// <summary>
		/// The Smaller grey text of the 'Composition' section for the item
		/// Made up of Colour Name, colour suffix, Style Id, Split FabricComposition as part of 'Materials'/'Composition'
		/// </summary>
		public string Composition { get; set; }

		/// <summary>
		/// Grey Text underneath the colour suffix
		/// </summary>
		public string StyleID { get; set; }
		
		/// <summary>
		/// All medias for the product's images (including zoome images and default images)
		/// Tags are usde to determine which type of image they are
		/// </summary>
		public ShotMedia Media { get; set; }

		/// <summary>
		/// Logos for this product, if any, for 'Product Highlights'
		/// </summary>
		public List<Logo> Logos { get; set; } = new List<Logo>();

		/// <summary>
		/// Sub-style information o be used to construct Style Suffix Buttons
		/// </summary>
		public List<SubStyle> SubStyle { get; set; } = new List<SubStyle>();
	}
}
