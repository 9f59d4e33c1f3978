/*
 * Holds the data for an A to Z brands view. A response groups brands by letter in the directory
 * and by category with banners. It also works out which letters appear in the directory and keeps
 * that list.
 */
using System.Collections.Generic;
using System.Linq;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models.AZBrands
{
	public class BrandBannerModel
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string Image { get; set; }
    }

    public class BrandCategoryModel
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public bool IsActive { get; set; }
        public List<BrandBannerModel> CategoryBanner { get; set; }
    }

    public class BrandDirectoryModel
    {
        public string Alphabet { get; set; }
        public bool Active { get; set; }
        public List<BrandLabelModel> BrandLabels { get; set; }
    }

    public class BrandLabelModel
    {
        public string Name { get; set; }
        public string Property { get; set; }
        public string ApiUrl { get; set; }
    }

    public class BrandsResponse
    {
        public List<BrandDirectoryModel> BrandDirectory { get; set; }
        public List<BrandCategoryModel> BrandCategory { get; set; }
        public Dictionary<string, string> AlphabetGroup { get; set; }

        private List<string> activeAlphabet;
        /// <summary>
        /// The letter list is built on first read and cached in activeAlphabet. It is built again
        /// whenever the cached list is null or empty, so an empty directory is queried on every
        /// read. BrandDirectory must be non-null before the first read. Letters come out in
        /// directory order, including duplicates, and the Active flag of each entry plays no part.
        /// </summary>
        public List<string> ActiveAlphabet
        {
            get
            {
                if (activeAlphabet == null || activeAlphabet.Count == 0)
                {
                    activeAlphabet = BrandDirectory.Select(bd => bd.Alphabet)?.ToList();
                }

                return activeAlphabet;
            }
        }
    }
}
