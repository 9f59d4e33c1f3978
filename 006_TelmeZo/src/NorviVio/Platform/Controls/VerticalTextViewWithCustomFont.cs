using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// Text turned a quarter turn, for the side tabs of the spreads reader: top-down reads downwards
    /// (the right-hand tabs), otherwise it reads upwards (the left-hand tabs).
    /// </summary>
    public class VerticalTextViewWithCustomFont : TextViewWithCustomFont
    {
        private readonly bool topDown;

        protected VerticalTextViewWithCustomFont(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        public VerticalTextViewWithCustomFont(Context context, bool topDown)
            : base(context)
        {
            this.topDown = topDown;
        }

        /// <summary>
        /// Measured as horizontal text with the two sides swapped.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(heightMeasureSpec, widthMeasureSpec);
            SetMeasuredDimension(MeasuredHeight, MeasuredWidth);
        }

        protected override void OnDraw(Canvas canvas)
        {
            canvas.Save();
            if (topDown)
            {
                canvas.Translate(Width, 0);
                canvas.Rotate(90);
            }
            else
            {
                canvas.Translate(0, Height);
                canvas.Rotate(-90);
            }

            base.OnDraw(canvas);
            canvas.Restore();
        }
    }
}
