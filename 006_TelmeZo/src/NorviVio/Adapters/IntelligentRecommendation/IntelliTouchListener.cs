/*
 * Turns raw touches on a recommendation row into drawer-lock messages and a manual click. A Down
 * stores the time. A Move publishes a locked DrawerLayoutState, and an Up or Cancel publishes an
 * unlocked one. An Up within 1000 ms of the Down also calls the view's click handler, and every
 * event is consumed.
 */
using Android.Views;
using Java.Lang;
using Java.Util;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using Console = System.Console;

namespace NorviVio.Adapters.IntelligentRecommendation
{
    public class IntelliTouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        /// <summary>
        /// Wall-clock time in milliseconds of the last Down, read by the Up branch.
        /// </summary>
        private long startClickTime;

        public bool OnTouch(View recyclerView, MotionEvent motionEvent)
        {
            switch (motionEvent.Action)
            {
                case MotionEventActions.Down:
                    startClickTime = Calendar.Instance.TimeInMillis;
                    break;
                case MotionEventActions.Up:
                    MessageHub.Current.PublishAsync(new DrawerLayoutState(isLock: false));
                    // Example: a Down at 5,000 ms and an Up at 5,700 ms give 700, which is under
                    // 1000, so a click fires; a 1,200 ms hold does not.
                    if (Calendar.Instance.TimeInMillis - startClickTime < 1000)
                        recyclerView.CallOnClick();
                    break;
                case MotionEventActions.Cancel:
                    MessageHub.Current.PublishAsync(new DrawerLayoutState(isLock: false));
                    break;
                case MotionEventActions.Move:
                    MessageHub.Current.PublishAsync(new DrawerLayoutState(isLock: true));
                    break;
                default:
                    Console.WriteLine($"ACTION: {motionEvent.Action}");
                    break;

            }

            // Returning true consumes the event, so the view's own click handling never runs; that
            // is why the Up branch calls CallOnClick itself.
            return true;
        }
    }
}
