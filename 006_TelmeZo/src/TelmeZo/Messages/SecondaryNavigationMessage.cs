/*
 * Carries an integer section code fixed at construction; its values are not interpreted here.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class SecondaryNavigationMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public int SectionCode { get; private set; }

        public SecondaryNavigationMessage(int sectionCode)
        {
            SectionCode = sectionCode;
        }
    }
}
