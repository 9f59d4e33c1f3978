/*
 * Holds the size-guide elements in order. It starts as an empty list, so elements can be added
 * straight away.
 */
using System.Collections.Generic;

namespace TelmeZo.Models.SizeGuide
{
	public class SizingGuideTableElementList
	{
		public SizingGuideTableElementList()
        {
			Elements = new List<SizingGuideTableElement>();
		}

		public List<SizingGuideTableElement> Elements { get; set; }
	}
}
