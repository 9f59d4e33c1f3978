/*
 * Summary of one store as read from JSON: branch id and name, distance, nested details, and
 * opening hours and services in both raw and list forms. Clone copies it member by member.
 */
using TelmeZo.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TelmeZo.Models
{
    public class StoreSummary : ICloneable
    {
        private string branchname;

        public string BranchId { get; set; }
       
        public decimal Distance { get; set; }

        public string BranchName
        {
            get => branchname;
            // The name is passed through ToTitleCase on every set, including the set made during
            // Clone; null stays null.
            set => branchname = value?.ToTitleCase();
        }

        public string BranchNameSort { get; set; }

        [JsonProperty("Details")]
        public StoreSummaryDetails Details { get; set; }

        [JsonProperty("Id")]
        public int VALBELIAStoreSummaryStoreId { get; set; }

        public StoreOpeningHours OpeningHours { get; set; }

        public StoreServices Services { get; set; }

        public List<ServiceStore> DetailedServices { get; set; } //List that contains services with given strings information - for mobile app

        public List<Day> DetailedOpeningHours { get; set; }

        /// <summary>
        /// A shallow copy: Details, OpeningHours, Services and both lists are shared with the
        /// original, so changing them through the copy changes the original too.
        /// </summary>
        public object Clone()
        {
            return new StoreSummary()
            {
                BranchId = BranchId,
                Distance = Distance,
                BranchName = BranchName,
                BranchNameSort = BranchNameSort,
                Details = Details,
                VALBELIAStoreSummaryStoreId = VALBELIAStoreSummaryStoreId,
                OpeningHours = OpeningHours,
                Services = Services,
                DetailedServices = DetailedServices,
                DetailedOpeningHours = DetailedOpeningHours
            };
        }
    }
}
