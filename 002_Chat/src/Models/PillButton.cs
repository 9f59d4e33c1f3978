/*
 * A button with a display Title, a separate Value and a Selected flag.
 */
namespace Chat.Models
{
    public class PillButton
    {
        public string Title { get; set; }
        public string Value { get; set; }
        public bool Selected { get; set; }
    }
}
