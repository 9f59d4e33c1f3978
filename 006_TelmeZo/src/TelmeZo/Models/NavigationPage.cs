namespace TelmeZo.Models
{
    /// <summary>
    /// A place in the catalogue book: the department, collection, story and spread indexes
    /// (-1 where the page is a landing page above that level), with its API and web addresses.
    /// </summary>
    public class NavigationPage
    {
        public int DepartmentIndex { get; set; } = -1;
        public int CollectionIndex { get; set; } = -1;
        public int StoryIndex { get; set; } = -1;
        public int SpreadIndex { get; set; } = -1;
        public string ApiUrl { get; set; }
        public string Url { get; set; }
    }
}
