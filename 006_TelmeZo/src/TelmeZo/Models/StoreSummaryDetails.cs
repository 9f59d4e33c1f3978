/*
 * Map pin wrapping a store summary, and the store's detail block: address, a coming-soon marker
 * held as an integer, coordinates, store type ids and telephone.
 */
using System.Collections.Generic;

namespace TelmeZo.Models
{
    public class StorePin
    {
        public StoreSummary StoreSummary { get; set; }
    }
    
    public class StoreSummaryDetails
    {
        public StoreSummaryDetailsAddress Address { get; set; }
        public int IsComingSoon { get; set; }
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
        public IList<int> StoreTypes { get; set; }
        public string Telephone { get; set; }
    }
}
