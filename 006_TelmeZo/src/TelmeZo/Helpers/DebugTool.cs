/*
 * Maps HTTP status codes and feature-inclusion flags to hex colour strings, and shortens request
 * URIs to display text; all methods are static and keep no state.
 */
using System;
using System.Net;

namespace TelmeZo.Helpers
{
    public class DebugTool
    {
        public static string GetStatusCodeColour(HttpStatusCode statusCode)
        {
            var colour = string.Empty;
            var statusCodeValue = (int)statusCode;
            // The ranges are checked from the lowest upward, so 404, 503 and any other value of
            // 400 or more all fall to the final branch.
            if (statusCodeValue < 200)
            {
                // grey
                colour = "#999999";
            }
            else if (statusCodeValue < 300)
            {
                // green
                colour = "#4CD964";
            }
            else if (statusCodeValue < 400)
            {
                // orange/yellow
                colour = "#FD963F";
            }
            else
            {
                // pink/red
                colour = "#FF2D55";
            }
            return colour;
        }

        public static string GetFeatureIncludeStateColour(bool included)
        {
            if (!included)
            {
                // pink/red
                return "#FF2D55";
            }
            else
            {
                // green
                return "#4CD964";
            }
        }

        public static string GetPendingFeatureIncludeStateColour()
        {
            // orange/yellow
            return "#FD963F";
        }

        public static string GetRequestText(Uri uri)
        {
            var antecedent = string.Empty;
            var segments = uri?.Segments;
            if (segments != null && segments.Length > 1)
            {
                antecedent = "../" + segments[segments.Length - 2] + segments[segments.Length - 1];
            }
            return antecedent;
        }
    }
}
