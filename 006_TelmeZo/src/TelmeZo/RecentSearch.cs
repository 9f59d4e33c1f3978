/*
 * Pairs a search term with the time it was created.
 */
using System;

namespace TelmeZo
{
    public class RecentSearch
    {
        public string SearchTerm { get; set; }
        public DateTime CreatedDate { get; set; }
    }

}
