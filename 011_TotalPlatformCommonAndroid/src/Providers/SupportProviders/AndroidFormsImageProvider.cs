/*
 * Wraps an Android bitmap provider as a Xamarin.Forms image provider. It encodes each found bitmap
 * to PNG bytes, hands back an ImageSource over those bytes, and recycles the bitmap.
 */
using System;
using System.IO;
using Android.Graphics;
using Android.Util;
using Xamarin.Forms;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    [Obsolete("Please use Resizetized images as detailed here: https://wiki.example/mobile-apps/images")]
    public class AndroidFormsImageProvider : IFormsImageProvider
    {
        readonly IAndroidImageProvider _imageProvider;

        public AndroidFormsImageProvider(IAndroidImageProvider imageProvider)
        {
            _imageProvider = imageProvider;
        }

        ImageSource ToSource(Bitmap image)
        {
            var stream = new MemoryStream();
            // PNG is lossless, so the quality argument of 100 has no effect.
            image.Compress(Bitmap.CompressFormat.Png, 100, stream);
            var pngBytes = stream.ToArray();

            // Each call to the factory returns a fresh stream over the same bytes, so the source
            // can be read more than once after the bitmap is gone.
            return ImageSource.FromStream(() => new MemoryStream(pngBytes));
        }

        public bool TryGetImage(string imageFileName, out ImageSource image)
        {
            var didGetImage = _imageProvider.TryGetImage(imageFileName, out var bitmap);
            if (didGetImage)
            {
                image = ToSource(bitmap);
                // Safe to recycle here because the pixel data has already been copied into
                // pngBytes.
                bitmap.Recycle();
                return true;
            }
            else
            {
                image = null;
                return false;
            }
        }
    }
}
