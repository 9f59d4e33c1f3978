using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelmeZo.Models
{
	/// <summary>
	/// This is the Product page's Model for Colors
	/// </summary>
	public class ApiColor
	{
		/// <summary>
		/// The API Url for pulling out Colors
		/// </summary>
		public string ApiUrl { get; set; }

		/// <summary>
		/// The path for the product detail page
		/// </summary>
		public string Url { get; set; }

		/// <summary>
		/// The name of the item this color suffix product
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// The price of the item this color suffix product
		/// </summary>
		public string Price { get; set; }

		/// <summary>
		/// The product item number for this color suffix product
		/// </summary>
		public string ItemNumber { get; set; }
		
		/// <summary>
		/// The name of the color of this color suffix product
		/// </summary>
		public string Color { get; set; }
		
		/// <summary>
		/// The thumbnail url for this color suffix for use in the product page "Carousel"
		/// </summary>
		public string SearchImage { get; set; }
		

		/// <summary>
		/// The list of options for this color suffix product
		/// </summary>
		public List<string> Options { get; set; } = new List<string>();
	}
}
