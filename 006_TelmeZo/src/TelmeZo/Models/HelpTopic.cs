/*
 * Help topic with an id, header text and name; its Sections list starts empty rather than null.
 */
using System.Collections.Generic;

namespace TelmeZo.Models
{
    public class HelpTopic
    {
        public string Id { get; set; }

        public string HeaderText { get; set; }

        public string Name { get; set; }

        public List<Section> Sections { get; set; } = new List<Section>();
    }
}
