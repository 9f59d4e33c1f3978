/*
 * Describes a size guide. SizingGuide gathers links, measuring instructions, a brand logo,
 * switches and tables, along with a Valid flag. Each table holds rows of cells, and each cell has
 * a title plus measurements keyed by string. A row can be marked as a header. SizeGuideLinks and
 * Switch take their values through constructors, and a Switch is unselected unless told otherwise.
 */
using System.Collections.Generic;

namespace TelmeZo.Models.SizeGuide
{
	public class BrandLogo
	{
		public string BackgroundColour { get; set; }

		public string ImageUrl { get; set; }
	}

	public class HowToMeasure
	{
		public string Header { get; set; }

		/// <summary>
		/// SizingGuideTableElement.LinkId returns this Id with every "#" removed.
		/// </summary>
		public string Id { get; set; }

		public string ImageUrl { get; set; }

		public IList<MeasureInstruction> Instructions { get; set; }
	}

	public class MeasureInstruction
	{
		public int Index { get; set; }

		public string Title { get; set; }

		public string Description { get; set; }
	}

	public class SizeGuideLinks
	{
        public SizeGuideLinks(string text, string url)
        {
            Text = text;
            Url = url;
        }
        
		public string Text { get; set; }

		public string Url { get; set; }
	}

	public class SizeGuideTable
	{
		public string Title { get; set; }

		/// <summary>
		/// As with HowToMeasure.Id, LinkId uses this Id with every "#" removed.
		/// </summary>
		public string Id { get; set; }

		public string Description { get; set; }

		public IList<SizingGuideRow> Rows { get; set; }
	}

	public class SizingGuide
	{
		public bool Valid { get; set; }

		public IList<SizeGuideLinks> Links { get; set; }

		public HowToMeasure MeasureInstructions { get; set; }

		public BrandLogo Logo { get; set; }

		public IList<Switch> Switches { get; set; }

		public IList<SizeGuideTable> SizeGuideTables { get; set; }
	}

	public class Switch
	{
		public Switch(string title, string value, bool selected = false)
		{
			Title = title;
			Value = value;
			Selected = selected;
		}

		public string Title { get; set; }

		public bool Selected { get; set; }

		public string Value { get; set; }
	}

	public class SizingGuideCell
	{
		public IDictionary<string, string> Measurements { get; set; }

		public string Title { get; set; }
	}

	public class SizingGuideRow
	{
		public bool IsHeader { get; set; }
		public IList<SizingGuideCell> Cells { get; set; }
	}
}
