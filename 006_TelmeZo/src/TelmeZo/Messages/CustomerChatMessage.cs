/*
 * Carries a SentFrom string, which is empty when the constructor argument is omitted and can be
 * changed afterwards.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
  public class CustomerChatMessage : ITinyMessage
  {
    public object Sender { get; private set; }

    public string SentFrom { get; set; }

    public CustomerChatMessage(string sentFrom = "")
    {
      SentFrom = sentFrom;
    }
  }
}
