/*
 * List of store types read from the JSON field "StoreTypes".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TelmeZo.Models
{
    public class StoreTypes
    {
        [JsonProperty("StoreTypes")]
        public IList<StoreType> Types { get; set; }
    }
}
