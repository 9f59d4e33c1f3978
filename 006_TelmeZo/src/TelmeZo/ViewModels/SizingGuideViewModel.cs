/*
 * Prepares sizing guide content for display and finds help-site sizing pages.
 * InitializeSizingGuide copies a guide's parts only when it is valid. BuildElementList turns those
 * parts into an ordered list of table elements, and GetCellToScrollTo maps an anchor to a table
 * index in that list. So BuildElementList should follow InitializeSizingGuide, and
 * GetCellToScrollTo should follow BuildElementList. LoadSizingGuide separately builds a help-site
 * URL from the target department, using content config and country data from the client session
 * resolved in the constructor, and passes it to LoadCallback.
 */
using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Models.SizeGuide;
using TelmeZo.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.ViewModels
{
    public class SizingGuideViewModel : BaseViewModel
    {
        public delegate void UrlLoadFunction(string url);
        /// <summary>
        /// Invoked directly by LoadSizingGuide whenever an item id is found, so it must be set
        /// before that call.
        /// </summary>
        public UrlLoadFunction LoadCallback { get; set; }

        private bool valid;
        private HowToMeasure measureInstructions;
        private BrandLogo logo;
        private IList<SizeGuideLinks> links;
        private IList<Switch> switches;
        private IList<SizeGuideTable> sizeGuideTables;
        private readonly ClientSession clientSession;

        /// <summary>
        /// This is the PDP data
        /// </summary>
        public SizingGuideTableElementList sizeGuideElementList { get; set; }

        /// <summary>
        /// This is the department that we are in
        /// </summary>
        public Department TargetDept { get; set; }

        /// <summary>
        /// This is the ViewTitle
        /// </summary>
        public string ViewTitle { get; set; }

        public bool Valid
        {
            get => valid;
            set { RaiseAndUpdate(ref valid, value); }
        }

        public IList<SizeGuideLinks> Links
        {
            get => links;
            set { RaiseAndUpdate(ref links, value); }
        }

        public HowToMeasure MeasureInstructions
        {
            get => measureInstructions;
            set { RaiseAndUpdate(ref measureInstructions, value); }
        }

        public BrandLogo Logo
        {
            get => logo;
            set { RaiseAndUpdate(ref logo, value); }
        }

        public IList<Switch> Switches
        {
            get => switches;
            set { RaiseAndUpdate(ref switches, value); }
        }

        public IList<SizeGuideTable> SizeGuideTables
        {
            get => sizeGuideTables;
            set { RaiseAndUpdate(ref sizeGuideTables, value); }
        }

        public SizingGuideViewModel()
        {
            clientSession = (ClientSession)IoCContainer.Current.Resolve<IClientSession>();
            ScreenName = "Sizing Guide";
            PixelScreenName = "sizingguide";
        }

        /// <summary>
        /// This will find the index of the table which should be loaded in
        /// </summary>
        /// <param name="index">The index we want to fetch data from</param>
        /// <returns></returns>
        public int GetCellToScrollTo(string index)
        {
            var cellIndexToScrollTo = 0;

            // The loop does not stop at a match, so the last element whose LinkId equals the
            // anchor without '#' wins. For example, "#waist" is compared as "waist". With no match
            // the result is 0.
            foreach (var item in sizeGuideElementList?.Elements)
            {
                var temp = item?.LinkId();
                if (item?.LinkId() == index.Replace("#", ""))
                {
                    cellIndexToScrollTo = item.TableIDNumber;
                }
            }
            return cellIndexToScrollTo;
        }

        /// <summary>
        /// A UI agnostic implementation of the sizing guide finder
        /// We take a department, and find the appropriate url for it.
        /// </summary>
        public void LoadSizingGuide()
        {
            // if we have received the department object
            // and we find a url for that department then use that
            string itemId = string.Empty;
            // Takes the first three characters of the trimmed, upper-cased department name, so "
            // Women " becomes "WOM". A null department or name gives an empty id and falls through
            // to the "OTH" default.
            var deptAbbreviation = TargetDept?.Name?.Trim()?.ToUpper()?.Substring(0, 3);
            if (!string.IsNullOrEmpty(deptAbbreviation))
            {
                itemId = clientSession.ContentConfig?.HelpSiteDepartmentItemMaps?.GetValueOrDefault(deptAbbreviation);
            }

            // if we have received no value at all then use the default
            // from our conf file "OTH"
            if (string.IsNullOrEmpty(itemId))
            {
                itemId = clientSession.ContentConfig?.HelpSiteDepartmentItemMaps?.GetValueOrDefault("OTH");
            }

            // If neither the department nor "OTH" maps to an id, no URL is produced and
            // LoadCallback is not called.
            if (!string.IsNullOrEmpty(itemId))
            {
                // "gb" appends the id straight to the English help URL. Other countries use a
                // "Section.aspx?ItemId=" query on the English URL when the language code contains
                // "en", and on the native URL otherwise. For example, id 42 in an English-language
                // country gives "...Section.aspx?ItemId=42".
                if (clientSession?.Country?.CountryCode == "gb")
                {
                    LoadCallback(clientSession?.Country?.HelpUrlEnglishLanguage + itemId);
                }
                else if (clientSession?.Country?.SelectedLanguage?.LanguageCode?.Contains("en") == true)
                {
                    LoadCallback(clientSession?.Country?.HelpUrlEnglishLanguage + "Section.aspx?ItemId=" + itemId);
                }
                else
                {
                    LoadCallback(clientSession?.Country?.HelpUrlNativeLanguage + "Section.aspx?ItemId=" + itemId);
                }
            }
        }

        public void InitializeSizingGuide(SizingGuide sizingGuide)
        {
            // A null guide counts as invalid. Properties from any earlier valid guide are then
            // left unchanged, not cleared.
            Valid = sizingGuide?.Valid ?? false;

            if (Valid)
            {
                Links = sizingGuide?.Links;
                MeasureInstructions = sizingGuide?.MeasureInstructions;
                Logo = sizingGuide?.Logo;
                Switches = sizingGuide?.Switches;

                // select the first switch by default as this is currently our only function
                // that is currently a selected front end visual state for switches.
                if (Switches?.ElementAtOrDefault(0) != null)
                {
                    Switches.ElementAtOrDefault(0).Selected = true;
                }

                SizeGuideTables = sizingGuide?.SizeGuideTables;
            }
        }

        public void BuildElementList(bool isError = false)
        {
            // Replaces the previous list on each call, so GetCellToScrollTo always searches the
            // latest build.
            sizeGuideElementList = new SizingGuideTableElementList();

            if (isError)
            {
                // In error mode the list holds only this alert at index 0, whatever data is
                // loaded.
                var errorElement = new SizingGuideTableElement(SizingGuideElementType.SizingGuideErrorAlert, 0);
                sizeGuideElementList?.Elements?.Add(errorElement);
            }
            else
            {
                // Indexes are given in display order: logo, controls, tables, then measuring
                // instructions. An index advances only when an element is added. For example,
                // logo, controls and two tables put the tables at 2 and 3 and the instructions at
                // 4.
                int cellIndex = 0;

                // Reads the backing fields, which InitializeSizingGuide fills through the
                // properties.
                if (logo != null)
                {
                    var logoElement = new SizingGuideTableElement(SizingGuideElementType.SizingGuideHeaderImageElement, cellIndex);
                    logoElement.Logo = logo;
                    sizeGuideElementList?.Elements?.Add(logoElement);
                    cellIndex++;
                }


                // The controls row needs both links and switches; if either is missing, the row is
                // left out and no index is used.
                if (links != null && switches != null)
                {
                    var controlElement = new SizingGuideTableElement(SizingGuideElementType.SizingGuideControlsElement, cellIndex);
                    controlElement.Switches = this.switches;
                    controlElement.links = this.links;
                    sizeGuideElementList?.Elements.Add(controlElement);

                    cellIndex++;
                }

                if (sizeGuideTables != null)
                {
                    foreach (var table in sizeGuideTables)
                    {
                        var tableElement = new SizingGuideTableElement(SizingGuideElementType.SizingGuideTableElement, cellIndex);
                        tableElement.sizeGuideTables = table;
                        sizeGuideElementList?.Elements?.Add(tableElement);

                        cellIndex++;
                    }
                }

                if (measureInstructions != null)
                {
                    var measureElement = new SizingGuideTableElement(SizingGuideElementType.SizingGuideHowToMeasureElement, cellIndex);
                    measureElement.measureInstructions = measureInstructions;
                    sizeGuideElementList?.Elements?.Add(measureElement);

                    cellIndex++; // this may not be required as its the last element
                }
            }
        }

    }
}
