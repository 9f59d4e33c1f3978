/*
 * Sends image-similarity queries to a remote HTTP API as multipart form posts and maps the JSON
 * reply to Fashion results. Each request starts from GenerateContent, which adds the API key, the
 * device name and a result cap of 100. The caller then adds either uploaded JPEG bytes or an image
 * URL plus category ids before posting to the searchsimilar endpoint. One HttpClient, built per
 * instance with a JSON Accept header, serves every call.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using TelmeZo.Models.ImageSearch;
using System.Net.Http;
using System;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Linq;
using TelmeZo.Services.Interfaces;
using Newtonsoft.Json.Linq;
using TelmeZo.Infrastructure;

namespace TelmeZo.Services
{
	public class ImageSearchService : IImageSearchService
	{
		const string ApiKey = "YOUR_API_KEY";
		const string DeviceName = "YOUR_DEVICE_NAME";

		private HttpClient httpClient;
		private Uri BaseUrl = new Uri("https://apifs.cortexica.com/api/");


		public ImageSearchService()
		{
			httpClient = new HttpClient { BaseAddress = BaseUrl };
			AddHeaders(httpClient);
		}

		protected void AddHeaders(HttpClient targetClient)
		{
			targetClient.DefaultRequestHeaders.Add("Accept", "application/json");
		}

		MultipartFormDataContent GenerateContent() {
			var appSettingsProvider = new AppSettingsProvider();
			var content = new MultipartFormDataContent();
			content.Add(new StringContent(ApiKey), "ApiKey");
			content.Add(new StringContent(DeviceName), "DeviceName");
			content.Add(new StringContent("100"), "MaxResultNo");
			return content;
		}

		public async Task<List<Fashion>> SearchFashionSimilar(byte[] imageData, int categoryId)
		{
			var content = GenerateContent();		

			var fileToUpload = new ByteArrayContent(imageData);
			// The file part is named Image with file name image.jpg and a JPEG content type,
			// whatever the bytes actually hold.
			fileToUpload.Headers.ContentDisposition =new ContentDispositionHeaderValue("form-data"){Name = "Image", FileName = "image.jpg"};
			fileToUpload.Headers.ContentType = new MediaTypeHeaderValue("image/jpeg");
            content.Add(fileToUpload, "Image");

			content.Add(new StringContent(categoryId.ToString()), "CategoryId");

			var response = await httpClient.PostAsync("searchsimilar", content);

			var responseString = await response.Content.ReadAsStringAsync();

			var imageSearchResponse = JsonConvert.DeserializeObject<ImageSearchResponse>(await response.Content.ReadAsStringAsync());

			var seenFashions = new List<Fashion>();

			foreach (Fashion fashion in imageSearchResponse.Fashions)
			{
				seenFashions.Add(fashion);
			}

            return seenFashions;
		}


		public async Task<List<Fashion>> SearchSimilar(string imageUrl, int[] categoryIds, string[] parentItemCodes = null)
		{
			var content = GenerateContent();

			var testUrl = imageUrl.Replace(".local.dev3.test", "");

			content.Add(new StringContent(testUrl), "ImageUrl");

			// Category ids are joined with commas and the trailing comma is trimmed, e.g. {3, 7}
			// becomes "3,7". An empty array sends an empty string.
			var catString = "";
			foreach (var i in categoryIds){
				catString += $"{i},"; 
			}

			content.Add(new StringContent(catString.TrimEnd(',')), "CategoryId");

			var response = await httpClient.PostAsync("searchsimilar", content);

			var imageSearchResponse = JsonConvert.DeserializeObject<ImageSearchResponse>(await response.Content.ReadAsStringAsync());
			// Results whose itemID appears in parentItemCodes are dropped. With a null list, every
			// result is kept.
			return imageSearchResponse.Fashions.ToList().Where(f => parentItemCodes == null || !parentItemCodes.Contains(f.itemID)).ToList();		
		}
	}
}
