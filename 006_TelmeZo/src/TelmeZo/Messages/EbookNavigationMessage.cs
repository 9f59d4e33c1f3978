/*
 * Message carrying a department name for e-book navigation, fixed at construction.
 */
namespace TelmeZo.Messages
{
    public class EbookNavigationMessage : TinyMessenger.ITinyMessage
    {
        public object Sender { get; private set; }
        public string Department { get; private set; }

        public EbookNavigationMessage(string dep)
        {
            Department = dep;
        }
    }
}
