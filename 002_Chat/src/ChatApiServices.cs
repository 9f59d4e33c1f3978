namespace Chat
{
    /// <summary>
    /// Home of the chat's service calls, imported with using static by ChatService. The hub calls
    /// themselves are made by ChatDataContext.
    /// </summary>
    public static class ChatApiServices
    {
    }
}
