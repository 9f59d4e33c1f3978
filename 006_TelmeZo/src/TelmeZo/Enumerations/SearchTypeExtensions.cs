/*
 * Classifies SearchType values by testing whether the lower-cased enum member name contains sale,
 * clearance, keyword or category, and builds a short or verbose label from that. Matching is on
 * name text, so renaming a member can change how it is classified.
 */
namespace TelmeZo.Enumerations
{
    internal static class SearchTypeExtensions
    {
		public static bool IsSale(this SearchType searchType)
		{
			return searchType.ToString().ToLower().Contains("sale");
		}

		public static bool IsClearance(this SearchType searchType)
		{
			return searchType.ToString().ToLower().Contains("clearance");
		}

		public static bool IsSaleClearance(this SearchType searchType)
		{
			return searchType.IsSale() || searchType.IsClearance();
		}

		public static bool IsKeyword(this SearchType searchType)
		{
			return searchType.ToString().ToLower().Contains("keyword");
		}

		public static bool IsCategory(this SearchType searchType)
		{
			return searchType.ToString().ToLower().Contains("category");
		}

		public static bool IsImageSearch(this SearchType searchType)
		{
			return searchType == SearchType.ItemNumbers;
		}

        public static string GetDescription(this SearchType searchType, bool verbose = false)
        {
            // Sale wins over clearance when a name holds both words. In verbose mode these return
            // the raw member name, while every other type gets Search prefixed to its name.
            if (searchType.IsSaleClearance())
            {
                if (verbose)
                    return searchType.ToString();
                if (searchType.IsSale())
                    return "Sale";
                return "Clearance";
            }
            if (verbose)
                return "Search" + searchType.ToString();
            else
                return "Search";
        }
    }
}
