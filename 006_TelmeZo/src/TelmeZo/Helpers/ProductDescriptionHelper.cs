/*
 * Builds an HTML fragment describing a product from a style, the sub-style matching the active
 * Fit, and the colour within that sub-style matching the chosen colour. ProductDescriptionHtml
 * runs the flow. It emits either the colour's custom sizing text or a block built from the name,
 * description, measurements, washing instructions and composition. It then adds an "Also in" logo
 * table, a standard logo table and a link taken from the matched colour. The smaller methods each
 * return a string piece, with an empty string when there is nothing to show, and the pieces are
 * concatenated in call order.
 */
using TelmeZo.Models;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Helpers;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.Helpers
{
    public class ProductDescriptionHelper : IProductDescriptionHelper
    {
        /// <summary>
        /// Used to choose the custom sizing branch. The colour must be non-null and have non-empty
        /// sizing text.
        /// </summary>
        public bool IsCustomColourSizingInfoValid(CustomColor colour) => !string.IsNullOrEmpty(colour?.DescriptionSizingInfo);
        public string GenerateCustomColourSizingInfo(CustomColor colour, string align, string name, bool isTablet)
        {
            string htmlCreated = string.Empty;

            // On tablet the bold name heading is omitted and only the sizing paragraph is
            // produced.
            if (!isTablet)
            {
                htmlCreated += $"<div {align}style='padding-top: 0;'><b>{name}</b></div>";
            }

            htmlCreated += $"<div><p {align} style='margin-top:0;'> {colour?.DescriptionSizingInfo}</p></div>";

            return htmlCreated;
        }

        /// <summary>
        /// Falls back to the initial value, mapping null to empty. For example, ("", null) gives
        /// "", and ("Cotton", "Wool") gives "Cotton".
        /// </summary>
        public string ReplaceStringIfValid(string newValue, string initialValue)
        {
            initialValue = initialValue ?? string.Empty;
            if (string.IsNullOrEmpty(newValue))
            {
                return initialValue;
            }
            return newValue;
        }

        public List<Logo> RemoveLogosThatAreAlsoSeenInLogos(List<Logo> logos)
        {
            // A null or empty list yields a new empty list rather than null, so callers can always
            // call ToList on the result.
            if ((logos?.Count ?? 0) > 0)
            {
                return logos.Where(x => !x.IsAlsoInLogo).ToList();
            }
            return new List<Logo>();
        }

        public string RemoveWashingInstructionsFromDescription(string description, string washingInstructions)
        {
            if (!description.IsNullOrEmpty())
            {
                if (!string.IsNullOrEmpty(washingInstructions))
                {
                    // Removes every occurrence of the instructions preceded by a br tag. For
                    // example, "Soft<br/>Wash cold" with "Wash cold" becomes "Soft".
                    description = description.Replace($"<br/>{washingInstructions}", "");
                }
            }
            else
            {
                description = string.Empty;
            }

            return description;
        }

        public string GenerateDescriptionDivForValue(string value, string align)
        {
            // Whitespace-only values produce no div at all, so empty fields leave no blank
            // paragraphs.
            if (!string.IsNullOrWhiteSpace(value))
            {
                return $"<div><p {align} style='margin-top:0;'> {value}</p></div>";
            }

            return string.Empty;
        }

        public string GenerateColourDescription(string align, string measurements, string washingInstructions, string composition, string description, string name, bool isTablet)
        {
            string htmlCreated = string.Empty;
            // Order of the output is name, then description (both skipped on tablet), then
            // measurements, washing instructions and composition.
            if (!isTablet)
            {
                htmlCreated += $"<div style='padding-top: 0;'><b>{name}</b></div>";
                htmlCreated += GenerateDescriptionDivForValue(description, align);
            }

            htmlCreated += GenerateDescriptionDivForValue(measurements, align);
            htmlCreated += GenerateDescriptionDivForValue(washingInstructions, align);
            htmlCreated += GenerateDescriptionDivForValue(composition, align);

            return htmlCreated;
        }

        public bool IsLinkValid(Link link) => link != null && !link.HyperLink.IsNullOrEmpty() && !link.HyperLinkText.IsNullOrEmpty();
        /// <summary>
        /// Both checks are case-insensitive because of ToLower. Either text being null makes the
        /// result false.
        /// </summary>
        public bool DoesLinkRequireFormatting(Link link) => link?.HyperLink?.ToLower()?.Contains("/shop/") == true
            && link?.HyperLinkText?.ToLower()?.Contains("view the full range") == true;
        public string GenerateLinkText(List<Link> links)
        {
            string htmlCreated = string.Empty;

            // Only the first link in the list is ever rendered.
            var link = links?.FirstOrDefault();

            if (IsLinkValid(link))
            {
                // handles for product pages containing linkText "view the full range" and a link with keyword ../shop/..
                // in this case we update the url and rebuild the search to send to search page
                if (DoesLinkRequireFormatting(link))
                {
                    // The search URL is built on the catalogue service base address. This requires
                    // the resolved session to be the concrete ClientSession type.
                    string clientApi = ((ClientSession)TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<IClientSession>())
                                                                                     ?.catalogueService?.BaseAddress?.AbsoluteUri;

                    // For example, "/shop/mens-shirts" becomes "mens-shirts", giving
                    // "{base}search?keyword=*&filters=mens-shirts". The Link object is changed in
                    // place, so the caller's list keeps the rewritten URL.
                    string filterKeyword = link.HyperLink.Replace("/shop/", string.Empty, System.StringComparison.OrdinalIgnoreCase);
                    link.HyperLink = $"{clientApi}search?keyword=*&filters={filterKeyword}";
                }

                // create html for link          
                htmlCreated += $"<a href={link.HyperLink}> {link.HyperLinkText}</a>";
            }

            // The whole anchor is lowercased, both the URL and the visible text.
            return htmlCreated.ToLower();
        }

        public bool HasLogosToParse(List<Logo> logos) => (logos?.Count ?? 0) > 0;
        /// <summary>
        /// Opens the hr, div and table elements. GenerateTableEnding must be appended after the
        /// rows to close them.
        /// </summary>
        public string GenerateTableHeading(string headingTitle = "")
        {
            if (!headingTitle.IsNullOrEmpty())
            {
                headingTitle = $"<strong>{headingTitle}</strong>";
            }
            return $"<hr><div class='logos'>{headingTitle}<br/><table style='border-collapse:collapse;width:100%'>";
        }
        public string GenerateTableEnding() => $"</table></div>";
        public string GenerateLogoAndLogoDescriptionHtml(Logo logo, bool isRightToLeft, string align)
        {
            string htmlCreated = string.Empty;
            // A logo missing either its image or its description produces no row.
            if (logo != null && !logo.Img.IsNullOrEmpty() && !logo.Description.IsNullOrEmpty())
            {
                // For right-to-left layouts the cell order is swapped so the text comes first, and
                // the align attribute is applied to it.
                if (!isRightToLeft)
                {
                    htmlCreated += $"<tr><td><img src='{UrlHelper.GetLogoImageUrl(logo?.Img, 44)}'></td>";
                    htmlCreated += $"<td><p class='logo_text'>{logo?.Description}</p></td></tr>";
                }
                else
                {
                    htmlCreated += $"<tr><td><p {align} class='logo_text'>{logo?.Description}</p></td>";
                    htmlCreated += $"<td><img src='{UrlHelper.GetLogoImageUrl(logo?.Img, 44)}'></td></tr>";
                }
            }
            return htmlCreated;
        }
        public string GenerateLogoTableHtml(List<Logo> logos, bool isRightToLeft, string align, string heading = "")
        {
            string htmlCreated = string.Empty;
            if (logos?.Count > 0)
            {
                htmlCreated += GenerateTableHeading(heading);
                // Deduplicates by image value, so only the first logo with a given Img is
                // rendered. For example, two logos with "a.png" give one row, even if the first
                // had no description and produced no row.
                var processedImg = new List<string>();
                foreach (var logo in logos)
                {
                    if (!processedImg.Contains(logo.Img))
                    {
                        htmlCreated += GenerateLogoAndLogoDescriptionHtml(logo, isRightToLeft, align);
                        processedImg.Add(logo.Img);
                    }
                }

                htmlCreated += GenerateTableEnding();
            }
            return htmlCreated;
        }

        public string ProductDescriptionHtml(Style activeStyle, SubStyle activeSubstyle, CustomColor customColor, bool isTablet = false, bool isRightToLeft = false)
        {
            string name = activeStyle?.Name ?? "";
            string description = activeStyle?.Description ?? "";
            string composition = activeStyle?.Composition ?? "";
            // The style's logos are split into standard logos and "Also in" logos by the
            // IsAlsoInLogo flag.
            var logos = activeStyle?.Logos?.Where((x) => !x.IsAlsoInLogo) ?? new List<Logo>();
            var alsoInLogos = activeStyle?.Logos?.Where((x) => x.IsAlsoInLogo) ?? new List<Logo>();
            // Inserted verbatim into the p tags. It is empty for left-to-right layouts.
            string align = isRightToLeft ? $"align = 'right'" : string.Empty;
            string measurements = string.Empty;
            // The sub-style is matched by Fit, and then its colour is matched by Colour. If either
            // match fails, basicColor is null and the colour branch and link are skipped.
            var subStyle = activeStyle?.SubStyle?.FirstOrDefault(x => x.Fit == activeSubstyle?.Fit);
            var basicColor = subStyle?.Colours?.FirstOrDefault(x => x.Colour == customColor?.Colour);
            string washingInstructions = string.Empty;

            StringBuilder htmlCreated = new StringBuilder();

            // Custom sizing text takes precedence. When present, the colour's measurements,
            // washing instructions, composition and logos are all ignored.
            if (IsCustomColourSizingInfoValid(customColor))
            {
                htmlCreated.Append(GenerateCustomColourSizingInfo(customColor, align, name, isTablet));
            }
            else if (basicColor != null)
            {
                //Replace null of Empty values if content available.
                measurements = ReplaceStringIfValid(basicColor?.Measurements ?? "", measurements);
                // Colour-level composition replaces the style composition only when non-empty.
                // Measurements and washing instructions start empty, so they come from the colour
                // only.
                composition = ReplaceStringIfValid(basicColor.Composition ?? "", composition);
                washingInstructions = ReplaceStringIfValid(basicColor.WashingInstructions ?? "", washingInstructions);

                //remove logos that are also in the toplogos
                logos = RemoveLogosThatAreAlsoSeenInLogos(basicColor.Logos);

                //remove washing instruction from description
                description = RemoveWashingInstructionsFromDescription(description, washingInstructions);

                // Runs only in the colour branch. The standard logos have already been replaced
                // above with the colour's own non-"Also in" logos.
                htmlCreated.Append(GenerateColourDescription(align, measurements, washingInstructions, composition, description, name, isTablet));
            }

            //alsoInlogo processing will always be performed 
            if (HasLogosToParse(alsoInLogos.ToList()))
            {
                // The "Also in" table always comes from the style's logos, regardless of which
                // branch ran.
                htmlCreated.Append(GenerateLogoTableHtml(alsoInLogos.ToList(), isRightToLeft, align, "Also in"));
            }

            //standard logo processing will always be performed 
            if (HasLogosToParse(logos.ToList()))
            {
                // Standard logos are the colour's logos after the colour branch, and the style's
                // logos otherwise.
                htmlCreated.Append(GenerateLogoTableHtml(logos.ToList(), isRightToLeft, align));
            }

            // A null basicColor passes null here, which yields an empty string.
            htmlCreated.Append(GenerateLinkText(basicColor?.Links));

            return htmlCreated.ToString();
        }
    }
}
