/*
 * One order with its date, a flow marker string and its options. Options has no initialiser, so it
 * stays null unless set.
 */
using System.Collections.Generic;

namespace Chat.Models
{
    public class OrderList
    {
        public int OrderID { get; set; }
        public string OrderDate { get; set; }
        public string gnrFlowFor { get; set; }
        public List<Option> Options { get; set; }
    }
}
