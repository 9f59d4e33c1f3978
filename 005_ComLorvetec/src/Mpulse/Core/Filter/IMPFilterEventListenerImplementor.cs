/*
 * Bridges Java filter-match callbacks to a .NET event. The constructor creates the Java peer of
 * the registered class and keeps the sender. Each OnMatched call from Java wraps the match event
 * in MPFilterEventEventArgs and raises Handler with that sender. __IsEmpty reports whether no
 * handler is attached.
 */
using Android.Runtime;

namespace Com.Lorvetec.Mpulse.Core.Filter
{
    [Register("mono/com/lorvetec/mpulse/core/filter/MPFilterEventListenerImplementor")]
    internal sealed class IMPFilterEventListenerImplementor : Java.Lang.Object, IMPFilterEventListener
    {
        private object sender;

        public global::System.EventHandler<MPFilterEventEventArgs> Handler;

        public IMPFilterEventListenerImplementor(object sender)
            : base(JNIEnv.StartCreateInstance("mono/com/lorvetec/mpulse/core/filter/MPFilterEventListenerImplementor", "()V", global::System.Array.Empty<JValue>()), JniHandleOwnership.TransferLocalRef)
        {
            JNIEnv.FinishCreateInstance(Handle, "()V", global::System.Array.Empty<JValue>());
            this.sender = sender;
        }

        public void OnMatched(MPFilterMatchEvent p0)
        {
            // Copying the delegate to a local before the null check stops a concurrent removal
            // from nulling it between the check and the call.
            var handler = Handler;
            if (handler != null)
                handler(sender, new MPFilterEventEventArgs(p0));
        }

        internal static bool __IsEmpty(IMPFilterEventListenerImplementor value)
        {
            return value.Handler == null;
        }
    }
}
