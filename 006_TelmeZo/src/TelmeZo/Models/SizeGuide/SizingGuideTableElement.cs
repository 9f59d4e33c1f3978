/*
 * One element of a size guide as laid out for display. It is tagged with an element type and a
 * table number and holds whichever part of the guide it shows. LinkId returns the Id of the
 * measuring instructions or the table with every "#" removed, so "#jeans" gives "jeans". Any other
 * element type gives "". For those two types, the matching part must be set, or LinkId cannot read
 * its Id.
 */
using System.Collections.Generic;
using TelmeZo.Enumerations;

namespace TelmeZo.Models.SizeGuide
{
	public class SizingGuideTableElement
	{
		public SizingGuideTableElement(SizingGuideElementType elementType, int tableIDNumber)
		{
			ElementType = elementType;
			TableIDNumber = tableIDNumber;
		}

		public bool IsHiddenCell { get; set; }
	    public int TableIDNumber { get; set; }
		public SizingGuideElementType ElementType { get; set; }
		public BrandLogo Logo { get; set; }
		public IList<Switch> Switches { get; set; }
		public IList<SizeGuideLinks> links { get; set; }
		public SizeGuideTable sizeGuideTables { get; set; }
		public HowToMeasure measureInstructions { get; set; }
		public string LinkId()
		{
			switch (ElementType)
			{
				case SizingGuideElementType.SizingGuideHowToMeasureElement:
					return measureInstructions.Id.Replace("#","");
				case SizingGuideElementType.SizingGuideTableElement:
					return sizeGuideTables.Id.Replace("#", "");
				default:
					return "";
			}
		}	
	}
}
