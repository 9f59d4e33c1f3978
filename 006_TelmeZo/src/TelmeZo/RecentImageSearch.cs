/*
 * Stores a recent image search: two image byte arrays, orientation, category id, exact-match flag
 * and creation time.
 */
using System;

namespace TelmeZo
{
    public class RecentImageSearch
    {
        public byte[] SearchImage { get; set; }

        public byte[] OriginalSearchImage { get; set; }

        public bool IsLandscape { get; set; }

        public int CategoryId { get; set; }

        public bool ExactMatchSearch { get; set; }

        public DateTime CreatedDate { get; set; }
    }
}
