/*
 * Marks a range of text as tappable and passes each tap, with the tapped view, to the Click
 * delegate if one is set.
 */
using Android.Graphics;
using Android.Text.Style;
using Android.Views;
using System;

namespace NorviVio.Adapters.Help
{
    public class WelvalinClickableSpan : ClickableSpan
    {
        public Action<View> Click;

        public override void OnClick(View widget)
        {
            if (this.Click != null)
            {
                this.Click(widget);
            }
        }
    }
}
