/*
 * Defines the data shapes for an item configuration page: the selected configuration, size and
 * style lists, fabric and feet item lists, swatch groups, option panels, imagery, info pages and
 * sort and filter choices. Most types only hold properties. SBCData derives PrimaryImagery
 * whenever ItemImagery is assigned and builds uppercase display strings from its options and
 * content pages. Options contain sections of SBCItem, each SBCItem holds SwatchGroups that hold
 * Swatches, and SofaDataResponse wraps one SBCData together with its own currency and sort and
 * filter lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models.SBChairs
{
    public class SBCData
    {
        private List<ItemImagery> itemImagery;

        public long ShotId { get; set; }

        public string Shape { get; set; }

        public string CoOrds { get; set; }

        public int XMin { get; set; }

        public int XMax { get; set; }

        public int YMin { get; set; }

        public int YMax { get; set; }

        public string StyleTitle { get; set; }

        public SelectedItem SelectedItem { get; set; }

        public List<Size> SizeMatches { get; set; }

        public List<SBCItem> InvalidFabrics { get; set; }

        public List<SBCItem> InvalidFeet { get; set; }

        public List<SBCItem> StyleMatches { get; set; }

        public Properties Properties { get; set; }

        public List<ItemImagery> ItemImagery
        {
            get => itemImagery;
            set
            {
                itemImagery = value;
                // Every ItemImagery assignment recomputes PrimaryImagery as the entries whose key
                // is exactly "PrimaryImage" (case-sensitive), and null gives null. A direct
                // assignment to PrimaryImagery lasts only until the next time ItemImagery is set.
                PrimaryImagery = itemImagery?.Where(i => i.Key == "PrimaryImage")?.ToList();
            }
        }

        public List<ItemImagery> PrimaryImagery { get; set; }

        public List<SBCItem> StyleNoMatches { get; set; }

        public List<RelatedLink> RelatedLinks { get; set; }

        public Currency Currency { get; set; }

        public List<FilterAndSortOptions> SortOptions { get; set; }

        public List<FilterAndSortOptions> FilterOptions { get; set; }


        public string CurrentUrl { get; set; }

        public string SortFilterUrl { get; set; }

        public string AvailabilityFilterUrl { get; set; }

        public List<Options> Options { get; set; }

        public List<string> DisplayOptions
        {
            get
            {
                // Options must be non-null, because Select throws on a null source. Null entries,
                // titles or selections appear as "NULL" or "NONE", and title "Fabric" with
                // selection "linen" gives "FABRIC - LINEN". Upper-casing uses the current culture.
                return Options
                    .Select(option =>
                     (option?.DisplayTitle?.ToUpper() ?? "NULL") + " - " +
                     (option?.CurrentSelection?.ToUpper() ?? "NONE")).ToList();
            } 
        }

        public List<SBCInfoPages> ContentPages { get; set; }

        public List<string> DisplayContentPages
        {
            get
            {
                // ContentPages, each page in it and each PageTitle must all be non-null, unlike
                // DisplayOptions, which accepts null entries.
                return ContentPages
                    .Select(page => page.PageTitle.ToUpper())
                    .ToList();
            }
        }

        public List<string> OptionsDisplayNames(List<FilterAndSortOptions> options)
        {
            // A null list gives an empty list, but a null entry inside a non-null list throws when
            // DisplayName is read.
            return options != null ?
                       options.Select(option => option.DisplayName).ToList() :
                       new List<string>();
        }
    }

    public class SBCItem : TelmeZo.Services.Interfaces.ISBCBaseItem
    {
        public bool Selected { get; set; }

        public string Title { get; set; }

        public int Sequence { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        public int Depth { get; set; }

        public double Price { get; set; }

        public int DeliveryWeeks { get; set; }

        public string Url { get; set; }

        public string ImageFileName { get; set; }

        public string DeliveryDesc { get; set; }

        public List<SwatchGroup> SwatchGroups { get; set; }

        /// <summary>
        /// Width 200, Height 90 and Depth 95 give "W200 x H90 x D95cm"; the output is always in
        /// width, height, depth order.
        /// </summary>
        public string FormattedDimension { get { return string.Format("W{0} x H{1} x D{2}cm", Width, Height, Depth); } }
    }

    public class SelectedItem
    {
        public string ItemNumber { get; set; }
        public string OptionCode { get; set; }
        public string PublicationCode { get; set; }
        public string LinkedItemNumber { get; set; }
        public string LinkedOptionCode { get; set; }
        public string LinkedPublicationCode { get; set; }
        public long SwatchItemNumber { get; set; }
        public string SwatchOptionCode { get; set; }
        public string SwatchPublicationCode { get; set; }
        public string Style { get; set; }
        public string Size { get; set; }
        public string Fabric { get; set; }
        public string Colour { get; set; }
        public string Feet { get; set; }
        public string AltFeet { get; set; }
        public string SizePlural { get; set; }
        public int StyleId { get; set; }
        public int SizeId { get; set; }
        public int SwatchId { get; set; }
        public int FeetId { get; set; }
        public string PageTitle { get; set; }
        public string Title { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public int Depth { get; set; }
        public double Price { get; set; }
        public int DeliveryWeeks { get; set; }
        public string DeliveryDesc { get; set; }
        public string SwatchDescription { get; set; }
        public string CurrentUrl { get; set; }
        public string Description { get; set; }
    }

    public class Size : SBCItem
    {
        /// <summary>
        /// Inherits every SBCItem property and adds its own SizeId; SBCData.SizeMatches holds items
        /// of this type.
        /// </summary>
        public int SizeId { get; set; }
    }

    public class SofaDataResponse
    {
        /// <summary>
        /// SBCData has its own Currency, SortOptions and FilterOptions as well, so the response
        /// carries these values separately from the nested SBCData.
        /// </summary>
        public SBCData SofaData { get; set; }

        public Currency Currency { get; set; }

        public List<FilterAndSortOptions> SortOptions { get; set; }

        public List<FilterAndSortOptions> FilterOptions { get; set; }
    }

    public class Swatch : TelmeZo.Services.Interfaces.ISBCBaseItem
    {
        public int ParentId { get; set; }

        public string Title { get; set; }

        public bool Selected { get; set; }

        public int Sequence { get; set; }

        public double Price { get; set; }

        public int DeliveryWeeks { get; set; }

        public string Url { get; set; }

        public string ImageFileName { get; set; }

        public string DeliveryDesc { get; set; }
    }

    public class SwatchGroup
    {
        public int ParentId { get; set; }

        public int ID { get; set; }

        public string Title { get; set; }

        public double Price { get; set; }

        public int Sequence { get; set; }

        public string Material { get; set; }

        public string CompositionString { get; set; }

        public string Description { get; set; }

        public List<Swatch> Swatches { get; set; }
    }

    public class FilterAndSortOptions
    {
        public string Value { get; set; }

        public string DisplayName { get; set; }
    }

    public class Options
    {
        public string DisplayTitle { get; set; }

        public CellType CellType { get; set; }

        public List<OptionSections> OptionSections { get; set; }

        public string CurrentSelection { get; set; }
    }

    public class OptionSections
    {
        public string Title { get; set; }

        public string Source { get; set; }

        public List<SBCItem> Items { get; set; }
    }

    public class SBCInfoPages
    {
        public string PageTitle { get; set; }

        public string PageImage { get; set; }

        public List<SBCInfoPageSection> PageSections { get; set; }
    }

    public class SBCInfoPageSection
    {
        public string PageSectionTitle { get; set; }

        public string PageSectionText { get; set; }
    }



}
