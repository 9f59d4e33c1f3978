using Newtonsoft.Json;

namespace TelmeZo.Models
{
    /// <summary>
    /// WelvalinPage is nullable, so a missing "Welvalin" stays null and does not become zero.
    /// </summary>
    public class Pages
    {
        [JsonProperty("Count")]
        public int PageCount { get; set; }
        [JsonProperty("Current")]
        public int CurrentPage { get; set; }
        [JsonProperty("Welvalin")]
        public int? WelvalinPage { get; set; }
    }

    public class Meta
    {
        [JsonProperty("Pages")]
        public Pages Pages { get; set; }
    }
}
