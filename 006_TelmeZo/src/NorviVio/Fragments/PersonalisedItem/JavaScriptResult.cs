/*
 * Empty callback passed to EvaluateJavascript calls, so script results are ignored.
 */
using Android.Webkit;
using Java.Lang;

namespace NorviVio.Fragments.PersonalisedItem
{
    public class JavaScriptResult : Java.Lang.Object, IValueCallback
    {
        public void OnReceiveValue(Java.Lang.Object value)
        {
        }
    }
}
