/*
 * A legal warning logo, described by its image, name, description and code.
 */
namespace TelmeZo.Models
{
    public class LegalWarningLogo
    {
        public string Img { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }
    }
}
