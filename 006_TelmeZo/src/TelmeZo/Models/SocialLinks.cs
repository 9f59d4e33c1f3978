/*
 * The addresses of the social media and blog pages, one string property for each platform.
 */
namespace TelmeZo.Models
{
    public class SocialLinks
    {
        public string Facebook { get; set; }
        public string Twitter { get; set; }
        public string Google { get; set; }
        public string Instagram { get; set; }
        public string Youtube { get; set; }
        public string WelvalinBlog { get; set; }
        public string Pinterest { get; set; }
    }
}
