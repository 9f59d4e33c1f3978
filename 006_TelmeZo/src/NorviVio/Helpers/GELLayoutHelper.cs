/*
 * Supplies the app's shared look for Android text views and buttons: fixed colour values, plus
 * style methods that set font asset, size, spacing, alignment, padding and colours on a view
 * passed in. A GELLayoutHelper is built around a Context whose assets provide the fonts and whose
 * resources provide the button background drawables, so that Context must stay usable for as long
 * as the helper styles views. Each style method loads a fresh Typeface from the asset on every
 * call, and each does nothing when given null.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;

namespace NorviVio.Helpers
{
    /// <summary>
    /// Alternating row colours for a sizing guide: odd rows are white (255,255,255) and even rows
    /// the light grey 247,247,247, the same value as GELLayoutHelper.Grey100.
    /// </summary>
    public static class ColourHelper
    {
        public static Color SizingGuideAlternativeOddColor()
        {
            return Color.Rgb(255, 255, 255);
        }

        public static Color SizingGuideAlternativeEvenColor()
        {
            return Color.Rgb(247, 247, 247);
        }
    }
    public class GELLayoutHelper
    {
        public Context AppContext
        {
            get ;
            internal set;
        }
        
        /// <summary>
        /// Public mutable fields with fully opaque RGB values; the style methods read PrimaryColor,
        /// SecondaryColor and Grey100 at the moment they run, so changing a field affects later
        /// styling calls but not views already styled.
        /// </summary>
        public Color PrimaryColor = new Color(48, 167, 75);
        public Color SecondaryColor = new Color(0, 0, 0);
        public Color PrimaryDarkColour = new Color(37, 127, 57);
        public Color Grey100 = new Color(247, 247, 247);
        public Color Grey200 = new Color(234, 234, 234);
        public Color Grey500 = new Color(158, 158, 158);

        /// <summary>
        /// Creates a new Typeface from the medium font asset on every read rather than caching one.
        /// </summary>
        public Typeface TypefaceFontMedium
        {
            get
            {
                return Typeface.CreateFromAsset(AppContext.Assets, "Fonts/AzoSans-Medium.otf");
            }
        }

        public GELLayoutHelper(Context androidContext)
        {
            AppContext = androidContext;
        }

        /// <summary>
        /// Regular font at size 14 with SecondaryColor (black) text, aligned to the start; unlike
        /// StyleAsTitleLabel it sets the colour, and unlike StyleAsInfoLabel it leaves the
        /// background alone.
        /// </summary>
        public void StyleAsHeadingLabel(TextView label)
        {
            if (label != null)
            {
                label.TextAlignment = TextAlignment.ViewStart;

                Typeface typeface = Typeface.CreateFromAsset(AppContext.Assets, $"Fonts/AzoSans-Regular.otf");
                label.TextSize = 14;
                label.SetTypeface(typeface, TypefaceStyle.Normal);
                label.SetTextColor(SecondaryColor);
            }

        }

        /// <summary>
        /// fontSize defaults to 16 and goes straight to TextSize; the text colour is left as it
        /// was.
        /// </summary>
        public void StyleAsTitleLabel(TextView label, int fontSize = 16)
        {
            if (label != null)
            {
                label.TextAlignment = TextAlignment.ViewStart;

                Typeface typeface = Typeface.CreateFromAsset(AppContext.Assets, $"Fonts/AzoSans-Medium.otf");
                label.TextSize = fontSize;
                label.LetterSpacing = 0.00f;
                label.SetTypeface(typeface, TypefaceStyle.Normal);
            }
        }

        /// <summary>
        /// Same font, size and spacing as StyleAsTitleLabel with its default size, but keeps the
        /// label's existing alignment.
        /// </summary>
        public void StyleUsingTitleLabelOnly(TextView label)
        {
            if (label != null)
            {
                Typeface typeface = Typeface.CreateFromAsset(AppContext.Assets, $"Fonts/AzoSans-Medium.otf");
                label.TextSize = 16;
                label.LetterSpacing = 0.00f;
                label.SetTypeface(typeface, TypefaceStyle.Normal);
            }
        }

        /// <summary>
        /// Applies only the font settings of StyleAsInfoLabel: no alignment, colour or background
        /// change.
        /// </summary>
        public void StyleUsingInfoLabelOnly(TextView label)
        {
            if (label != null)
            {
                Typeface typeface = Typeface.CreateFromAsset(AppContext.Assets, $"Fonts/AzoSans-Regular.otf");
                label.TextSize = 14;
                label.LetterSpacing = 0.00f;
                label.SetTypeface(typeface, TypefaceStyle.Normal);
            }
        }

        /// <summary>
        /// Centres the text on a Grey100 background; Invalidate asks for a redraw so the new
        /// background shows.
        /// </summary>
        public void StyleAsInfoLabel(TextView label)
        {
            if (label != null)
            {
                label.TextAlignment = TextAlignment.Center;
                label.SetTextColor(SecondaryColor);
                label.SetBackgroundColor(Grey100);

                Typeface typeface = Typeface.CreateFromAsset(AppContext.Assets, $"Fonts/AzoSans-Regular.otf");
                label.TextSize = 14;
                label.SetTypeface(typeface, TypefaceStyle.Normal);
                label.Invalidate();
            }
        }

        /// <summary>
        /// Because Button derives from TextView, a Button argument binds to this overload, which
        /// uses normal weight; the TextView overload below differs by using bold. The outline
        /// drawable comes from the app resources, and the text is upper-cased in place, so calling
        /// this a second time leaves the text as the first call made it.
        /// </summary>
        public void StyleAsBorderedButton(Button button)
        {
            if (button != null)
            {
                button.Background = ContextCompat.GetDrawable(AppContext, Resource.Drawable.BorderedButtonOutlineDrawable);
                button.Text = button.Text.ToUpper();

                Typeface typeface = Typeface.CreateFromAsset(AppContext.Assets, $"Fonts/AzoSans-Medium.otf");
                button.TextSize = 12;
                button.SetTypeface(typeface, TypefaceStyle.Normal);
                button.LetterSpacing = 0.05f;
                button.TextAlignment = TextAlignment.Center;
                button.SetPadding(20, 10, 20, 10);
                button.SetTextColor(SecondaryColor);
                button.Invalidate();
            }
        }

        public void StyleAsBorderedButton(TextView button)
        {
            if (button != null)
            {
                button.Background = ContextCompat.GetDrawable(AppContext, Resource.Drawable.BorderedButtonOutlineDrawable);
                button.Text = button.Text.ToUpper();

                Typeface typeface = Typeface.CreateFromAsset(AppContext.Assets, $"Fonts/AzoSans-Medium.otf");
                button.TextSize = 12;
                button.SetTypeface(typeface, TypefaceStyle.Bold);
                button.TextAlignment = TextAlignment.Center;
                button.SetPadding(20, 10, 20, 10);
                button.LetterSpacing = 0.05f;
                button.SetTextColor(SecondaryColor);
                button.Invalidate();
            }
        }

        /// <summary>
        /// Tints the filled button drawable with PrimaryColor and uses white text. The Button
        /// overload uses size 14, normal weight and padding 5,9,5,9 pixels. The TextView overload
        /// uses size 12, bold, padding 20,10,20,10, 0.05 letter spacing and an Invalidate.
        /// </summary>
        public void StyleAsPrimaryButton(Button button)
        {
            if (button != null)
            {
                Drawable drawable = ContextCompat.GetDrawable(AppContext, Resource.Drawable.BorderedButtonDrawable);
                drawable.SetTint(PrimaryColor);
                button.Background = drawable;
                button.Text = button.Text.ToUpper();

                Typeface typeface = Typeface.CreateFromAsset(AppContext.Assets, $"Fonts/AzoSans-Medium.otf");
                button.TextSize = 14;
                button.SetTypeface(typeface, TypefaceStyle.Normal);
                button.TextAlignment = TextAlignment.Center;
                button.SetPadding(5, 9, 5, 9);
                button.SetTextColor(new Color(255, 255, 255));
            }
        }

        public void StyleAsPrimaryButton(TextView button)
        {
            if (button != null)
            {
                Drawable drawable = ContextCompat.GetDrawable(AppContext, Resource.Drawable.BorderedButtonDrawable);
                drawable.SetTint(PrimaryColor);
                button.Background = drawable;
                button.Text = button.Text.ToUpper();

                Typeface typeface =
                    Typeface.CreateFromAsset(AppContext.Assets, $"Fonts/AzoSans-Medium.otf");
                button.TextSize = 12;
                button.SetTypeface(typeface, TypefaceStyle.Bold);
                button.TextAlignment = TextAlignment.Center;
                button.SetPadding(20, 10, 20, 10);
                button.LetterSpacing = 0.05f;
                button.SetTextColor(new Color(255, 255, 255));
                button.Invalidate();
            }

        }
    }
}
