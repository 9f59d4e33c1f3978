/*
 * Immutable pairing of a storefront page id with a scroll position, both set once through the
 * constructor and exposed read-only.
 */
using TelmeZo.Extensions;
using TelmeZo.Services.CMS;
using TelmeZo.Services.Interfaces;
using System.Net.Http;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.Models
{
    public class CMSStorefront
    {
        public string PageId { get; }
        public float ScrollPosition { get; }

        public CMSStorefront(string pageId, float scrollPosition)
        {
            this.PageId = pageId;
            this.ScrollPosition = scrollPosition;
        }
    }
}
