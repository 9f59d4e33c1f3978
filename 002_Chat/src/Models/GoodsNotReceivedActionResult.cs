/*
 * Holds the outcome of a goods-not-received action: a code, scenario text, a status value and an
 * error description.
 */
using Chat.Enums;

namespace Chat.Models
{
    public class GoodsNotReceivedActionResult
    {
        public string Code { get; set; }
        public string Scenario { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
        public string ErrorDescription { get; set; }
    }
}
