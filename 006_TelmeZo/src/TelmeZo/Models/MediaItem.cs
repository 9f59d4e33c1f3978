/*
 * Builds the addresses of one image file by joining a base URL, optional path parts and the file
 * name. The Uri and page-number overloads turn their arguments into strings and pass them to the
 * string versions, so all trimming and joining happens in those few string-based builders.
 */
using System;

namespace TelmeZo.Models
{
    /// <summary>
    /// One image: its file name, name and type (e.g. "Main", "Small"). The Get methods build its
    /// address under an image base URL: "{base}/{FileName}", "{base}/{type}/{page}/{FileName}" or,
    /// for a width, "{base}/outfit/{width}/{page}/{FileName}".
    /// </summary>
    public class MediaItem
    {
        public string FileName { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }

        public string GetImageUrlFromBase(string imageBaseUrl)
        {
            // TrimEnd removes every trailing slash, so "base/" and "base//" both give
            // "base/a.jpg"; a null base gives "/a.jpg".
            return $"{imageBaseUrl?.TrimEnd('/')}/{FileName}";
        }

        public string GetImageUrlOfType(ValidImageType imageType, string imageBaseUrl, string pageReference = null)
        {
            if (string.IsNullOrEmpty(pageReference))
            {
                // The enum is written by its name, so Main gives "base/Main/a.jpg"; an empty page
                // reference leaves out that path part.
                return $"{imageBaseUrl?.TrimEnd('/')}/{imageType}/{FileName}";
            }

            return $"{imageBaseUrl?.TrimEnd('/')}/{imageType}/{pageReference}/{FileName}";
        }

        public string GetImageUrlOfType(ValidImageType imageType, Uri imageBaseUrl, int pageNumber)
        {
            // Uri.ToString can end in a slash, which the string overload trims.
            return GetImageUrlOfType(imageType, imageBaseUrl?.ToString(), pageNumber.ToString());
        }

        public string GetImageUrlOfTypewithPageRef(ValidImageType imageType, string pageReference, string imageBaseUrl)
        {
            // Passes the same arguments on with the last two swapped.
            return GetImageUrlOfType(imageType, imageBaseUrl, pageReference);
        }

        public string GetThumbNailImage(int pageNumber, Uri imageBaseUrl)
        {
            // Page 3 gives "base/ThumbNail/3/a.jpg".
            return GetImageUrlOfType(ValidImageType.ThumbNail, imageBaseUrl, pageNumber);
        }

        public string GetImageUrlOfSize(int width, string imageBaseUrl, string pageReference)
        {
            // A width of 300 and page "2" give "base/outfit/300/2/a.jpg".
            return $"{imageBaseUrl?.TrimEnd('/')}/outfit/{width}/{pageReference}/{FileName}";
        }

        public string GetImageUrlOfSize(int width, string imageBaseUrl, int pageNumber)
        {
            return GetImageUrlOfSize(width, imageBaseUrl, pageNumber.ToString());
        }

        public string GetImageUrlOfSize(int width, Uri imageBaseUrl, int pageNumber)
        {
            return GetImageUrlOfSize(width, imageBaseUrl?.ToString(), pageNumber.ToString());
        }
    }
}
