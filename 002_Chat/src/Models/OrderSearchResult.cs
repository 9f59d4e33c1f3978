/*
 * The result of an order lookup: parcels, which start as an empty list, plus two flags for item
 * validity and credit account.
 */
using System.Collections.Generic;

namespace Chat.Models
{
    public class OrderSearchResult
    {
        public List<Parcel> Parcels { get; set; }

        public bool IsValidItem { get; set; }
        public bool IsCreditAccount { get; set; }
        public OrderSearchResult()
        {
            this.Parcels = new List<Parcel>();
        }
    }
}
