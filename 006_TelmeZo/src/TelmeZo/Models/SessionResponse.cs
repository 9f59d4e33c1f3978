/*
 * Carries the session and visitor ids from a session reply.
 */
namespace TelmeZo.Models
{
    public class SessionResponse
    {
        public string SessionID { get; set; }
        public string VisitorID { get; set; }
    }
}
