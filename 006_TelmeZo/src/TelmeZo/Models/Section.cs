/*
 * One titled section of HTML content with an anchor.
 */
namespace TelmeZo.Models
{
    public class Section
    {
        public string Anchor { get; set; }

        public string HtmlContent { get; set; }

        public string Title { get; set; }
    }
}
