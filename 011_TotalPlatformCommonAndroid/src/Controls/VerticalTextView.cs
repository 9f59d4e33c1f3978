/*
 * A TextView drawn rotated by a quarter turn. Measuring swaps width and height, and drawing
 * rotates the canvas clockwise or anticlockwise depending on _topDown.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Widget;

namespace TotalPlatformCommon.Android.Controls
{
    public class VerticalTextView : TextView
    {
        bool _topDown;

        public VerticalTextView(Context context, bool topDown) : base(context)
        {
            _topDown = topDown;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Passing the specs swapped lays the text out along the view's height. Swapping the
            // result back turns a 200x40 text box into a 40x200 view.
            base.OnMeasure(heightMeasureSpec, widthMeasureSpec);
            SetMeasuredDimension(MeasuredHeight, MeasuredWidth);
        }

        protected override void OnDraw(Canvas canvas)
        {
            // Layout is null until the text has been laid out, so nothing is drawn before then.
            if (Layout == null)
            {
                return;
            }
            TextPaint textPaint = Paint;
            textPaint.Color = new Color(CurrentTextColor);
            textPaint.DrawableState = GetDrawableState();
            canvas.Save();

            if (_topDown)
            {
                // Moving the origin to the right edge and then rotating 90 degrees makes the text
                // read downward from the top right.
                canvas.Translate(Width, 0);
                canvas.Rotate(90);
            }
            else
            {
                // Moving the origin to the bottom and then rotating -90 degrees makes the text
                // read upward.
                canvas.Translate(0, Height);
                canvas.Rotate(-90);
            }

            canvas.Translate(CompoundPaddingLeft, CompoundPaddingTop);
            Layout.Draw(canvas);
            // Restore undoes the transforms from the matching Save so later drawing is not
            // rotated.
            canvas.Restore();
        }
    }
}
