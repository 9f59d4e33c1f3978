/*
 * Outcomes a response can report, plus fixed status-code strings for HTTP 400, 502 and 504.
 */
namespace Chat.Enums
{
    public enum ResponseStatus
    {
        Success,
        Failed,
        Abort,
        NoDataWithSuccess
    }

    public static class ResponsesStatusCodes
    {
        public const string Error502 = "StatusCode: 502";
        public const string Error504 = "StatusCode: 504";
        public const string Error400 = "StatusCode: 400";
    }
}
