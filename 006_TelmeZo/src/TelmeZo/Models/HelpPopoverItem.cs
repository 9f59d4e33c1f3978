/*
 * Pairs a help topic name with its URL.
 */
namespace TelmeZo.Models
{
    public class HelpPopoverItem
    {
        public string TopicName { get; set; }
        public string URL { get; set; }
    }
}
