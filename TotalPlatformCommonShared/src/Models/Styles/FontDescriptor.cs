namespace TotalPlatformCommon.Shared.Models.Styles
{
    /// <summary>
    /// A font file: its asset path, its font name and its family.
    /// </summary>
    public class FontDescriptor
    {
        public FontDescriptor(string path, string name, string family)
        {
            Path = path;
            Name = name;
            Family = family;
        }

        public string Path { get; }
        public string Name { get; }
        public string Family { get; }
    }
}
