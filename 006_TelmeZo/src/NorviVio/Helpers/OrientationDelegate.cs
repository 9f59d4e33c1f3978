/*
 * Orientation listener that turns the frequent sensor angle callbacks into an event. The event
 * fires only when the configuration's orientation value differs from the last one seen. The
 * starting value is read from the context at construction. The event passes the raw angle in
 * degrees from the callback that noticed the change. Disposing clears the subscribers and the
 * context reference.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Views;

namespace NorviVio.Helpers
{
    public class OrientationDelegate : OrientationEventListener
    {
        private Orientation Orientation;
        private Context context;

        public OrientationDelegate(Context context) : base(context)
        {
            this.context = context; 
            this.Orientation = context.Resources.Configuration.Orientation;
        }

        public event EventHandler<int> OrientationChanged;

        public override void OnOrientationChanged(int orientation)
        {
            if (this.Orientation != context.Resources.Configuration.Orientation)
            {
                this.Orientation = context.Resources.Configuration.Orientation;
                OrientationChanged?.Invoke(this, orientation);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {                
                this.OrientationChanged = null;
                this.context = null;
            }
        }
    }
}
