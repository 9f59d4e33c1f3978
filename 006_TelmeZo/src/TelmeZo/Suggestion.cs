/*
 * A search suggestion mapped by Json.NET: "q" fills Query and "dq" fills QueryDescription.
 */
using Newtonsoft.Json;

namespace TelmeZo
{
    public class Suggestion
    {
        [JsonProperty("q")]
        public string Query { get; set; }

        [JsonProperty("dq")]
        public string QueryDescription { get; set; }
    }
}
