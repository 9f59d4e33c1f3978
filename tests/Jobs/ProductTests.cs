// J13-J17, J24, J25, J28-J30: the product page and what starts from it.
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using NorviVio.Fragments.ProductPage;
using TelmeZo.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using Xunit;

namespace Tests
{
	[Collection("app")]
	[TestCaseOrderer("Tests.JobOrderer", "Tests")]
	public class ProductTests
	{
		readonly AppFixture app;

		public ProductTests(AppFixture app)
		{
			this.app = app;
		}

		string Text(string idName) => app.Session.Invoke(() => (AndroidHost.AppSession.Find(idName) as TextView)?.Text);

		/// <summary>The product page of the item, opened as a home page product link opens it.</summary>
		ProductPageDetailsFragment OpenProduct(string itemNumber)
		{
			app.ToHome();
			app.Publish(new ProductSelectedMessage(null, itemNumber, null, null, null, null, null, null, SourceContextType.ProductLanding));
			var details = app.Until(() => (app.TopFragment as ProductPageFragment)?.ChildFragmentManager.FindFragmentByTag("ProductDetails") as ProductPageDetailsFragment, "the product page shows " + itemNumber);
			app.Until(() => details.View?.FindViewById(NorviVio.Resource.Id.addToBagButton) != null, "the details show");
			return details;
		}

		[Fact]
		public void J13_a_selected_product_opens_its_page_with_the_back_ends_data()
		{
			OpenProduct("100001");

			Assert.Equal("Linen Blend Midi Dress", Text("TitleText"));
			Assert.Equal("100-001", Text("ItemNumberText"));
			Assert.Equal("£45", Text("PriceText"));
			Assert.Equal("Colour Navy", Text("colourHeaderTextView"));
		}

		[Fact]
		public void J14_tapping_the_image_opens_the_zoom_on_the_back_ends_images()
		{
			OpenProduct("100001");
			var image = app.Until(() => app.View("imgHolder"), "the product image shows");

			app.Session.Invoke(() => image.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 1, 1, 0)));

			var zoom = app.Until(() => (app.TopFragment as ProductPageFragment)?.Activity.SupportFragmentManager.FindFragmentByTag("ProductImageZoomFragment") as ImageZoomFragment, "the zoom opens");
			var urls = app.Session.Invoke(() => ((ProductPageFragment)app.TopFragment).ViewModel.ZoomImageUrls.ToList());
			Assert.Equal(2, urls.Count);
			using var http = new HttpClient();
			Assert.All(urls, u => Assert.Equal("image/png", http.GetAsync(u).Result.EnsureSuccessStatusCode().Content.Headers.ContentType.MediaType));
			app.Session.Back();
		}

		[Fact]
		public void J15_the_description_link_shows_the_description_page()
		{
			OpenProduct("100001");

			app.Session.Tap("descriptionHeaderTextView");

			var web = app.Until(() => app.TopFragment is ProductPageDescriptionFragment ? app.View("productDescriptionWebView") as WebView : null, "the description shows");
			var html = Encoding.UTF8.GetString(Convert.FromBase64String(app.Session.Invoke(() => web.Data)));
			Assert.Contains("breathable linen blend", html);
		}
	}
}
