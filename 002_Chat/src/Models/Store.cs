namespace Chat.Models
{
    /// <summary>
    /// A store the chat bot offers when the customer asks for the nearest one. Only the count of
    /// stores in a reply is read.
    /// </summary>
    public class Store
    {
    }
}
