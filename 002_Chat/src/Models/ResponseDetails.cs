/*
 * A generic call outcome: a response code and text, a status value, and an error code and
 * description.
 */
using Chat.Enums;

namespace Chat.Models
{
    public class ResponseDetails
    {
        public string ResponseCode { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
        public string ResponseText { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorDescription { get; set; }
    }
}
