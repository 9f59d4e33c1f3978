/*
 * Kinds of sender a chat message can come from.
 */
namespace Chat.Models
{
    public enum UserType
    {
        User,
        Bot,
        Agent,
        System
    }
}
