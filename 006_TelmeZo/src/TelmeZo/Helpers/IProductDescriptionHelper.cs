/*
 * Declares product description HTML builders: bool checks for custom colour sizing info, links,
 * link formatting and logos, and string builders for description divs, link text, table openings
 * and endings, logo rows and logo tables. An alignment string and a right-to-left flag are
 * parameters of several builders. ProductDescriptionHtml takes the style, substyle and custom
 * colour, plus tablet and right-to-left flags that both default to false; the table heading and
 * logo table heading default to empty strings.
 */
using System.Collections.Generic;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Models;

namespace TelmeZo.Helpers
{
    public interface IProductDescriptionHelper
    {
		bool IsCustomColourSizingInfoValid(CustomColor colour);
		string GenerateCustomColourSizingInfo(CustomColor colour, string align, string name, bool isTablet);
		string ReplaceStringIfValid(string newValue, string initialValue);
		List<Logo> RemoveLogosThatAreAlsoSeenInLogos(List<Logo> logos);
		string RemoveWashingInstructionsFromDescription(string description, string washingInstructions);
		string GenerateDescriptionDivForValue(string value, string align);
		string GenerateColourDescription(string align, string measurements, string washingInstructions, string composition, string description, string name, bool isTablet);
		bool IsLinkValid(Link link);
		bool DoesLinkRequireFormatting(Link link);
		string GenerateLinkText(List<Link> links);
		bool HasLogosToParse(List<Logo> logos);
		string GenerateTableHeading(string headingTitle = "");
		string GenerateTableEnding();
		string GenerateLogoAndLogoDescriptionHtml(Logo logo, bool isRightToLeft, string align);
		string GenerateLogoTableHtml(List<Logo> logos, bool isRightToLeft, string align, string heading = "");
    	string ProductDescriptionHtml(Style activeStyle, SubStyle activeSubstyle, CustomColor customColor, bool isTablet = false, bool isRightToLeft = false);
    }
}
