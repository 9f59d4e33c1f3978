/*
 * Bridges Glide's request callbacks to C# delegates: when an image load finishes, the drawable is
 * placed into its image view and onResourceReady fires; when it fails, onError receives the
 * exception. Exceptions thrown inside either path are caught and ignored. Both callbacks return
 * false, so Glide's own target handling still runs.
 */
using System;
using Android.Graphics;
using Android.Widget;
using Com.Bumptech.Glide.Load;
using Com.Bumptech.Glide.Load.Resource.Drawable;
using Com.Bumptech.Glide.Request;
using Com.Bumptech.Glide.Request.Target;

namespace NorviVio
{
    public class GlideListener : Java.Lang.Object, IRequestListener
    {
        public Action onResourceReady { get; set; }
        public Action<Java.Lang.Exception> onError { get; set; }

        public bool OnException(Java.Lang.Exception exception, Java.Lang.Object obj, ITarget target, bool p3)
        {
            try
            {
                onError?.Invoke(exception);
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        public bool OnResourceReady(Java.Lang.Object drawable, Java.Lang.Object model, ITarget target, bool isFromMemoryCache, bool isFirstResource)
        {
            try
            {
                // Only a GlideDrawable bound for a GlideDrawableImageViewTarget is set directly;
                // other resource or target types just raise the callback.
                if (drawable is GlideDrawable glideDrawable && target is GlideDrawableImageViewTarget drawableImageViewTarget)
                {
                    (drawableImageViewTarget.View as ImageView).SetImageDrawable(drawable as GlideDrawable);
                }

                onResourceReady?.Invoke();
            }
            catch (Exception ex)
            {

            }

            return false;
        }
    }
}
