/*
 * Carries the content for a results banner: text, a list of quick filters that each pair a title
 * with a filter URL, and branded banner imagery.
 */
using System.Collections.Generic;

namespace TelmeZo.Models
{
    public class BannerContent
    {
        public BannerContent() { }
        public string ContentText { get; set; }
        public List<QuickFilter> QuickFilters { get; set; }
        public BrandedResultsBanner BrandedResultsBanner { get; set; }
    }

    public class QuickFilter
    {
        public QuickFilter() { }
        public string Title { get; set; }
        public string FilterUrl { get; set; }
    }
}
