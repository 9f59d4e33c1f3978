using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// A slider with two thumbs choosing a range between a minimum and a maximum, such as the price
    /// range of the search filter. Dragging a thumb moves the selected value under it; the changed
    /// events are raised when the thumb is let go, or all along the drag with NotifyWhileDragging.
    /// </summary>
    public class RangeSliderControl : View
    {
        private float absoluteMinValue;
        private float absoluteMaxValue = 100f;
        private float selectedMinValue;
        private float selectedMaxValue = 100f;
        private Thumb pressedThumb = Thumb.None;
        private Color textAboveThumbsColor;

        private enum Thumb { None, Min, Max }

        public event EventHandler LowerValueChanged;
        public event EventHandler UpperValueChanged;

        /// <summary>
        /// Put before the values shown above the thumbs, e.g. "£".
        /// </summary>
        public string CurrencySymbol { get; set; }
        public bool NotifyWhileDragging { get; set; }
        public bool ActivateOnDefaultValues { get; set; }
        public bool AlwaysActive { get; set; }
        public bool ShowTextAboveThumbs { get; set; }
        public Bitmap ThumbImage { get; set; }
        public Bitmap ThumbPressedImage { get; set; }
        public Bitmap ThumbDisabledImage { get; set; }
        public Color DefaultColor { get; set; }
        public Color ActiveColor { get; set; }

        protected RangeSliderControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public RangeSliderControl(Context context) : base(context) { }

        public void SetTextAboveThumbsColorResource(int resId)
        {
            textAboveThumbsColor = Resources.GetColor(resId);
        }

        /// <summary>
        /// Sets the ends of the slider; the selection is kept inside them.
        /// </summary>
        public void SetRangeValues(float minValue, float maxValue)
        {
            absoluteMinValue = minValue;
            absoluteMaxValue = maxValue;
            selectedMinValue = Clamp(selectedMinValue, absoluteMinValue, absoluteMaxValue);
            selectedMaxValue = Clamp(selectedMaxValue, selectedMinValue, absoluteMaxValue);
        }

        public void SetSelectedMinValue(float value)
        {
            selectedMinValue = Clamp(value, absoluteMinValue, selectedMaxValue);
        }

        public void SetSelectedMaxValue(float value)
        {
            selectedMaxValue = Clamp(value, selectedMinValue, absoluteMaxValue);
        }

        public float GetSelectedMinValue() => selectedMinValue;

        public float GetSelectedMaxValue() => selectedMaxValue;

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (!Enabled)
            {
                return false;
            }

            switch (e.Action)
            {
                case MotionEventActions.Down:
                    // The thumb nearer the touch is taken; when both sit together, the one on the
                    // side of the touch.
                    var touched = ValueAt(e.GetX());
                    pressedThumb = touched > selectedMaxValue || Math.Abs(touched - selectedMaxValue) < Math.Abs(touched - selectedMinValue)
                        ? Thumb.Max : Thumb.Min;
                    MoveThumb(touched, NotifyWhileDragging);
                    return true;
                case MotionEventActions.Move:
                    MoveThumb(ValueAt(e.GetX()), NotifyWhileDragging);
                    return true;
                case MotionEventActions.Up:
                    MoveThumb(ValueAt(e.GetX()), true);
                    pressedThumb = Thumb.None;
                    return true;
                case MotionEventActions.Cancel:
                    pressedThumb = Thumb.None;
                    return true;
            }

            return base.OnTouchEvent(e);
        }

        private void MoveThumb(float value, bool notify)
        {
            if (pressedThumb == Thumb.Min)
            {
                var changed = value != selectedMinValue;
                SetSelectedMinValue(value);
                if (notify && (changed || AlwaysActive))
                {
                    LowerValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
            else if (pressedThumb == Thumb.Max)
            {
                var changed = value != selectedMaxValue;
                SetSelectedMaxValue(value);
                if (notify && (changed || AlwaysActive))
                {
                    UpperValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The value under an x position, from the slider's left padding to its right padding.
        /// </summary>
        private float ValueAt(float x)
        {
            var trackWidth = Width - PaddingLeft - PaddingRight;
            if (trackWidth <= 0)
            {
                return absoluteMinValue;
            }

            var fraction = Clamp((x - PaddingLeft) / trackWidth, 0f, 1f);
            return absoluteMinValue + fraction * (absoluteMaxValue - absoluteMinValue);
        }

        private static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
    }
}
