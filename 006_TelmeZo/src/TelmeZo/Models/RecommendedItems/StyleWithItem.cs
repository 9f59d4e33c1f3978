/*
 * Turns a Style into a recommended item, copying its target, formatted cost, image and name once
 * at creation. After that, only title, Url, ProductType and Price can be changed.
 */
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models.RecommendedItems
{
	public class StyleWithItem : IRecommendedItem
	{
		public StyleWithItem(Style style)
		{
			ItemNumber = style.Target;
			FormattedPrice = style.FormattedCost;
			ProductImage = style.ImageUrl;
			ProductTitle = style.Name;
		}

		public string ProductTitle { get; set; }
		public string ProductImage { get; }
		public string FormattedPrice { get; }
		public string ItemNumber { get; }
		public string Url { get; set; }
		public string ProductType { get; set; }
        public double? Price { get; set; }
    }
}
