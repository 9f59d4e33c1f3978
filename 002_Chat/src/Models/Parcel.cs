/*
 * One parcel's order ID, date and items. Items starts empty, so a new parcel has zero items rather
 * than null.
 */
using System.Collections.Generic;

namespace Chat.Models
{
    public class Parcel
    {
        public int OrderID { get; set; }
        public string OrderDate { get; set; }
        public List<ItemDetail> Items { get; set; }

        public Parcel()
        {
            Items = new List<ItemDetail>();
        }
    }
}
