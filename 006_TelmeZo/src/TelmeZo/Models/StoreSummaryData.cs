/*
 * A page of store summaries together with the paging metadata read from "Meta".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TelmeZo.Models
{
    public class StoreSummaryData
    {
        public IList<StoreSummary> Stores { get; set; }
        [JsonProperty("Meta")]
        public Meta Meta { get; set; }
    }
}
