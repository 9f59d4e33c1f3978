/*
 * Newtonsoft.Json binding types for an image search result. An ImageSearchResponse carries a
 * status, a numeric id, a time detail and a list of Fashion items, and each item carries product
 * text fields bound to their JSON names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelmeZo.Models.ImageSearch
{
    public class ImageSearchResponse
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// A missing id key leaves this at 0.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("timeDetail")]
        public string TimeDetail { get; set; }

        /// <summary>
        /// Stays null, not empty, when the fashions key is absent.
        /// </summary>
        [JsonProperty("fashions")]
        public IList<Fashion> Fashions { get; set; }
    }

    /// <summary>
    /// Every field is a string, including price, score and reviews, so any numeric use needs
    /// parsing.
    /// </summary>
    public class Fashion
    {
        [JsonProperty("gender")]
        public string gender { get; set; }

        [JsonProperty("large_image")]
        public string large_image { get; set; }

        [JsonProperty("pid")]
        public string pid { get; set; }

        [JsonProperty("price")]
        public string price { get; set; }

        [JsonProperty("reviews")]
        public string reviews { get; set; }

        [JsonProperty("style_id")]
        public string style_id { get; set; }

        [JsonProperty("swatch_image")]
        public string swatch_image { get; set; }

        [JsonProperty("thumb_image")]
        public string thumb_image { get; set; }

        [JsonProperty("title")]
        public string title { get; set; }

        [JsonProperty("url")]
        public string url { get; set; }

        [JsonProperty("availability")]
        public string availability { get; set; }

        [JsonProperty("welvalin_category")]
        public string welvalin_category { get; set; }

        [JsonProperty("department")]
        public string department { get; set; }

        [JsonProperty("newin")]
        public string newin { get; set; }

        /// <summary>
        /// ID, pid and itemID bind to three separate keys.
        /// </summary>
        [JsonProperty("ID")]
        public string ID { get; set; }

        [JsonProperty("itemID")]
        public string itemID { get; set; }

        [JsonProperty("imageURL")]
        public string imageURL { get; set; }

        [JsonProperty("categoryID")]
        public string categoryID { get; set; }

        [JsonProperty("score")]
        public string score { get; set; }

        /// <summary>
        /// The lowercase key itemfit binds to the camel-cased property itemFit.
        /// </summary>
        [JsonProperty("itemfit")]
        public string itemFit { get; set; }
    }
}
