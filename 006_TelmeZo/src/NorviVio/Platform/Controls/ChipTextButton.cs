using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// A tappable chip with a short label, such as a fit or a size on the product page. It shows
    /// itself as selected, plain, or out of stock (struck through and grey).
    /// </summary>
    public class ChipTextButton : TextViewWithCustomFont
    {
        private const int ChipHeightDips = 36;
        private const int ChipPaddingDips = 12;
        private const int BorderWidthDips = 1;

        private readonly IPixelDIPConverterProvider pixelDIPConverter;

        protected ChipTextButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public ChipTextButton(Context context, string text) : base(context)
        {
            pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();

            Text = text;
            Gravity = GravityFlags.Center;
            SetSingleLine(true);
            Clickable = true;
            Focusable = true;

            var padding = pixelDIPConverter.GetPixelFromDips(ChipPaddingDips);
            SetPadding(padding, 0, padding, 0);
            SetMinimumHeight(pixelDIPConverter.GetPixelFromDips(ChipHeightDips));
            SetMinimumWidth(pixelDIPConverter.GetPixelFromDips(ChipHeightDips));
            SetCustomFont("Fonts/AzoSans-Regular.otf");

            SetSelectedAppearance(false);
        }

        /// <summary>
        /// Selected is black with white text; not selected is white with a black border.
        /// </summary>
        public void SetSelectedAppearance(bool selected)
        {
            Selected = selected;
            PaintFlags &= ~PaintFlags.StrikeThruText;
            SetTextColor(selected ? Color.White : Color.Black);
            Background = ChipBackground(selected ? Color.Black : Color.White, Color.Black);
        }

        /// <summary>
        /// An out-of-stock chip is struck through in grey; selected, it is filled grey.
        /// </summary>
        public void SetOutOfStockAppearance(bool selected)
        {
            Selected = selected;
            PaintFlags |= PaintFlags.StrikeThruText;
            SetTextColor(selected ? Color.White : Color.Gray);
            Background = ChipBackground(selected ? Color.Gray : Color.White, Color.Gray);
        }

        private Drawable ChipBackground(Color fill, Color border)
        {
            var shape = new GradientDrawable();
            shape.SetColor(fill);
            shape.SetStroke(pixelDIPConverter.GetPixelFromDips(BorderWidthDips), border);
            return shape;
        }
    }
}
