using Newtonsoft.Json;

namespace TelmeZo.Models
{
	/// <summary>
	/// Just a page model that contains a URL to another Page source
	/// This is used by the Browse page (or any future Page that requires
	/// Dynamically built Homepages)
	/// </summary>
	public class CollectionWelvalinPage
	{
		/// <summary>
		/// Returns the API URL for another Homepage in a different area of the API.
		/// In turn, this gets used to get the URL to the content of the given Url
		/// </summary>
		public string ApiUrl { get; set; }

		/// <summary>
		/// Url of the current or welvalin Homepage content
		/// </summary>
		public string Url { get; set; }
	}
}
