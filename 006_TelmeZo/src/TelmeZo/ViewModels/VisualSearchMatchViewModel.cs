/*
 * Fetches catalogue content for the top image-search match and turns it into carousel entries.
 * InitAsync resolves the catalogue service and requests content for TopMatchedItem. On success,
 * GenerateItems fills CarouselDataSource and the content is stored in Content. On a fault or a
 * null result, ShowError is called if one is set. CarouselItem is a read-only holder for one
 * entry's title, item number, image URL and price.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using TelmeZo.Infrastructure;
using TelmeZo.Services;
using TelmeZo.Services.Interfaces;
using TelmeZo.Extensions;

using System.Linq;

using TelmeZo.Models;
using TelmeZo.ViewModels;

using TinyIoC;



namespace TelmeZo.ViewModels
{
	public class VisualSearchMatchViewModel : ProductPageViewModel
	{
		public string ViewTitle = "Image Search Results";

		public Action<string, string> ShowError { get; set; }

		public string[] AllMatchedItems { get; set; }

		public string TopMatchedItem { get; set; }

		public byte[] SearchImage { get; set; }

		public List<CarouselItem> CarouselDataSource { get; set; }
		public VisualSearchMatchViewModel()
		{
		}
		public void GenerateItems(Content contentItems)
		{
			// Only the first department, collection, story, spread and shot are read; a null
			// anywhere along the chain gives an empty list.
			var Products = contentItems?.Departments?[0].Collections?[0].Stories?[0].Spreads?[0].Shots?[0].Styles.ToList()
							?? new List<Style>();

			// Each style becomes one CarouselItem: hyphens are removed from Target (for example
			// "12-345" becomes "12345") and "https" in the image URL is replaced with "http".
			this.CarouselDataSource = Products
				.Select(
					a => new CarouselItem(a.Name,
									  a.Target.Replace("-",""),
										  a.ImageUrl.Replace("https","http"),
									  a.Price
									 )
				).ToList();
		}



		public override async Task InitAsync()
		{
			await GetProductDetailsInfo();
		}

		private async Task GetProductDetailsInfo()
		{
			var catalogService = TinyIoCContainer.Current.Resolve<ICatalogueService>();
			  Task<Content> getContentTask = catalogService.GetContentFromItemCodeAsync(this.TopMatchedItem);

			await TaskRunner.RunSafe(getContentTask);

			// The task's own state is checked after RunSafe, so Result is read only when the fetch
			// finished without a fault.
			if (getContentTask.IsCompleted &&
				!getContentTask.IsFaulted &&
				getContentTask.Result != null)
			{
				var contentItems = getContentTask?.Result;
				GenerateItems(contentItems);

				this.Content = contentItems;
			}
			else
			{
				if (ShowError != null)
					ShowError("Sorry", "An error has occurred and we are unable to match your image.");
			}
		}

		/// <summary>
		/// True only with two or more items. CarouselDataSource starts null, so GenerateItems must
		/// have run first.
		/// </summary>
		public bool ShouldAllowCarouselScroll()
		{
			if (CarouselDataSource.Count > 1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}



		public void DidSelectSearchSimilar()
		{
			Analytics.TrackEvent("find-similar-snapthebook", "tap", "find_similar_snapthebook");
		}


	}


	/// <summary>
	/// Values are fixed by the constructor; the properties have no setters.
	/// </summary>
	public class CarouselItem
	{
		private string _title;
		private string _itemNumber;
		private string _imageUrl;
		private string _price;

		public string Price { get { return _price; } }

		public string Title { get { return _title; } }

		public string ItemNumber { get { return _itemNumber; } }

		public string ImageUrl { get { return _imageUrl; } }

		public CarouselItem(string title, string itemNumber, string imageURL, string price)
		{

			_title = title;
			_itemNumber = itemNumber;
			_imageUrl = imageURL;
			_price = price;


		}

	}

}
