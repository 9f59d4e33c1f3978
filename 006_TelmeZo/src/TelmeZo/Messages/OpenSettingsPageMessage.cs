/*
 * Empty message; only its type is meaningful to subscribers.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
  public class OpenSettingsPageMessage : ITinyMessage
  {
    public object Sender { get; private set; }
  }
}
