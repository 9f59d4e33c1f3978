/*
 * One entry in a list of recent HTTP responses, with display flags and the time of the request.
 */
using System;
using System.Net.Http;

namespace TelmeZo.Models.DebuggingTools
{
    public class RecentRequestRecord
    {
        public HttpResponseMessage ResponseMessage { get; set; }

        public bool IsExpanded { get; set; }

        public bool IsDivider { get; set; }

        public DateTime RequestTime { get; set; }
    }
}
