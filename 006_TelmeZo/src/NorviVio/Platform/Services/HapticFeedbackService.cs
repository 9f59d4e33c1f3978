/*
 * Pulses the device vibrator once for 200 ms, using the application context. API 26 and later use
 * a one-shot VibrationEffect at default amplitude (-1), and older versions use the millisecond
 * overload. With no vibrator, nothing happens.
 */
using Android.App;
using Android.Content;
using Android.OS;
using TelmeZo.Services.Interfaces;

namespace NorviVio.Platform.Services
{
    public class HapticFeedbackService : IHapticFeedbackService
    {
        public HapticFeedbackService()
        {
            
        }
        public void Pulse()
        {
            var vibrator = Vibrator.FromContext(Application.Context);
            if ((int)Build.VERSION.SdkInt >= 26)
            {
                vibrator?.Vibrate(VibrationEffect.CreateOneShot(200, -1));
            }
            else
            {
                vibrator?.Vibrate(200);
            }
        }
    }
}
