/*
 * A hyperlink with its text and an integer display element value.
 */
namespace TelmeZo.Models
{
    public class Link
    {
        public int DisplayElement { get; set; }
        public string HyperLink { get; set; }
        public string HyperLinkText { get; set; }
    }
}
