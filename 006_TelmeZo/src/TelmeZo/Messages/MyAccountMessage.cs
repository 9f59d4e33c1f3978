/*
 * Message with an instruction that defaults to Open and cannot change after construction.
 * TargetUrl and Title are set separately.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class MyAccountMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string TargetUrl { get; set; }
        public string Title { get; set; }

        public MyAccountMessageInstruction Instruction { get; private set; }

        public MyAccountMessage(MyAccountMessageInstruction instruction = MyAccountMessageInstruction.Open)
        {
            Instruction = instruction;
        }
    }
}
