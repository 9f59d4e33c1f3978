/*
 * A typing-state update: whether someone is typing, whether an order is awaited, what the
 * indicator is for, and the user type.
 */
namespace Chat.Models
{
    public class TypingStatus
    {
        public bool isTyping { get; set; }
        public bool isOrderAwaiting { get; set; }
        public AwaitingIndicatorFor awaitingIndicatorFor { get; set; }
        public UserType typingUser { get; set; }
    }
}
