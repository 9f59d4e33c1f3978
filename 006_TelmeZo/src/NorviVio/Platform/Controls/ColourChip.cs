/*
 * Draws one product colour as a round chip: a white oval background with a ring, and an image view
 * inset inside it that shows the colour's swatch image when it has a URL. Tapping marks the chip
 * selected, then awaits the page's callback with the chip itself. Other chips are not deselected
 * here; FlowLayout.DeselectColour clears a chip by its colour name.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Bumptech.Glide;
using TelmeZo.Models;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// A round swatch of one colour of the product. A tap selects it and hands it to the page; a
    /// selected chip has a black ring.
    /// </summary>
    public class ColourChip : FrameLayout
    {
        private const int RingWidthDips = 2;
        /// <summary>
        /// The swatch sits 3 dips inside each edge, so the 2-dip ring around it stays visible.
        /// </summary>
        private const int SwatchInsetDips = 3;

        private readonly Func<ColourChip, Task> clickCallback;
        private readonly IPixelDIPConverterProvider pixelDIPConverter;
        private ImageView swatchImageView;

        /// <summary>
        /// The colour this chip stands for.
        /// </summary>
        public CustomColor Colour { get; }

        protected ColourChip(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public ColourChip(Context context, CustomColor colour, FrameLayout.LayoutParams layoutParams, bool selected,
            Func<ColourChip, Task> clickCallback) : base(context)
        {
            pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
            Colour = colour;
            this.clickCallback = clickCallback;

            LayoutParameters = layoutParams;
            // A null colour leaves the chip with no description, and the null checks below let it
            // build with no image.
            ContentDescription = colour?.Colour;
            Clickable = true;
            Focusable = true;

            var inset = pixelDIPConverter.GetPixelFromDips(SwatchInsetDips);
            swatchImageView = new ImageView(context);
            swatchImageView.SetScaleType(ImageView.ScaleType.CenterCrop);
            AddView(swatchImageView, new FrameLayout.LayoutParams(FrameLayout.LayoutParams.MatchParent, FrameLayout.LayoutParams.MatchParent)
            {
                LeftMargin = inset,
                TopMargin = inset,
                RightMargin = inset,
                BottomMargin = inset
            });

            // With no swatch URL the image view stays empty and only the white fill inside the
            // ring shows.
            if (!string.IsNullOrEmpty(colour?.SwatchImageUrl))
            {
                Glide.With(context).Load(colour.SwatchImageUrl).Into(swatchImageView);
            }

            // The ring is drawn before the click handler is attached, so a chip starts in the
            // state it was given.
            SetSelectedAppearance(selected);
            Click += ColourChip_Click;
        }

        public void SetSelectedAppearance(bool selected)
        {
            Selected = selected;
            // A new drawable is made on each call, so the stroke always matches the state just
            // set.
            var ring = new GradientDrawable();
            ring.SetShape(ShapeType.Oval);
            ring.SetColor(Color.White);
            ring.SetStroke(pixelDIPConverter.GetPixelFromDips(RingWidthDips), selected ? Color.Black : Color.LightGray);
            Background = ring;
        }

        private async void ColourChip_Click(object sender, EventArgs e)
        {
            // The ring turns black before the callback is awaited; with a null callback a tap only
            // selects the chip.
            SetSelectedAppearance(true);
            if (clickCallback != null)
            {
                await clickCallback(this);
            }
        }
    }
}
