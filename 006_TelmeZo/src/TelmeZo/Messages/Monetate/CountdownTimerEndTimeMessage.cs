/*
 * Carries a countdown end time as a plain string; it starts null until a publisher assigns it.
 */
using TinyMessenger;

namespace TelmeZo.Messages.Monetate
{
    public class CountdownTimerEndTimeMessage : ITinyMessage
    {
        public CountdownTimerEndTimeMessage()
        {
            CountdownEndTime = null;
        }
        public object Sender { get; private set; }
        public string CountdownEndTime { get; set; }
    }
}
