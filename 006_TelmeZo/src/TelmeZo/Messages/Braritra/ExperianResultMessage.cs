/*
 * Carries the ExperianCheckResponse given to the constructor; Username and Password have public
 * setters and stay null until a publisher assigns them after construction.
 */
using TinyMessenger;

namespace TelmeZo.Messages.Braritra
{
    public class ExperianResultMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public TelmeZo.Models.Braritra.ExperianCheckResponse ExperianResponse { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public ExperianResultMessage(TelmeZo.Models.Braritra.ExperianCheckResponse response)
        {
            ExperianResponse = response;
        }
    }
}
