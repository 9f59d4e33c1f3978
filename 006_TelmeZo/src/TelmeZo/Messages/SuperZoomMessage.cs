/*
 * Bundles zoom image URLs, thumbnail URLs, a starting index, a title and a two-integer callback
 * into public fields set by the constructor.
 */
using System;
using System.Collections.Generic;
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class SuperZoomMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string Title;
        public List<string> ImageZoomUrls;
        public List<string> ThumbnailUrls;
        public int Index;
        public Action<int,int> SuperzoomCallback;

        public SuperZoomMessage(List<string> imageZoomUrls, List<string> thumbnailUrls, int index, string productTitle, Action<int,int> superzoomCallback)
        {
            Index = index;
            Title = productTitle;
            // The lists are stored as references, not copied, so later changes by the publisher
            // are visible to subscribers.
            ImageZoomUrls = imageZoomUrls;
            ThumbnailUrls = thumbnailUrls;
            SuperzoomCallback = superzoomCallback;
        }
    }
}
