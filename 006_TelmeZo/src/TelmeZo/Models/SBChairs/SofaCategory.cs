/*
 * A sofa category with a name, a title and its styles.
 */
using System.Collections.Generic;

namespace TelmeZo.Models.SBChairs
{
    public class SofaCategory
    {
        public string Name { get; set; }

        public string Title { get; set; }

        public List<SofaStyle> Styles { get; set; }
    }
}
