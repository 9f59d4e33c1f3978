/*
 * A base image URI, a list of accepted image types and an array of media items.
 */
using System;

namespace TelmeZo.Models
{
    public class Media
    {
        public Uri ImageBaseUrl { get; set; }
        public string[] ValidImageTypes { get; set; }
        public MediaItem[] MediaItems { get; set; }
    }
}
