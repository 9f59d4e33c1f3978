/*
 * Header data for navigation: a book name, optional "new in" title and link, and CMS storefronts.
 */
using System.Collections.Generic;

namespace TelmeZo.Models
{
    public class NavHeader
    {
        public string BookName { get; set; }
        public bool HasNewIn { get; set; }
        public string NewInTitle { get; set; }
        public string NewInLink { get; set; }
        public IList<CMSStorefront> CMSStorefronts { get; set; }
    }
}
