/*
 * Carries a target URL and a customer flag, both set after construction.
 */
using TinyMessenger;

namespace TelmeZo.Messages.Braritra
{
    public class InitiateBrariTraMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string TargetURL { get; set; }
        public bool ExistingNPCustomer { get; set; }

        /// <summary>
        /// Starts true, so a publisher has to clear it explicitly.
        /// </summary>
        public bool InitRequired = true;

        public InitiateBrariTraMessage()
        {

        }
    }
}
