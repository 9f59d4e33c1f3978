/*
 * Extension methods for TextView and Button: paint flag setters, translation through the string
 * Translate extension, and styling of delimited substrings with spans. Both
 * SetCustomFontforSubString overloads split the text on the delimiter and treat alternate pieces
 * as styled. The odd pieces are styled, or the even ones when the text opens with the delimiter.
 * Spans cover ranges found by summing piece lengths in the delimiter-free text. The
 * FontPropertiesObject overload hands the work to ManipulateSpannableString, which keeps spans
 * already on a supplied SpannableString and removes only the first two delimiter occurrences.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Widget;
using NorviVio.Platform.Controls;
using TelmeZo.Extensions;

namespace NorviVio.Helpers
{
    public static class TextViewHelpers
    {
        public static void SetUnderline(this TextView view)
        {
            // Assignment replaces every existing paint flag instead of adding to it, so this
            // method and SetStrikethrough each clear the other's effect.
            view.PaintFlags = PaintFlags.UnderlineText;
        }

        public static void SetStrikethrough(this TextView view)
        {
            view.PaintFlags = PaintFlags.StrikeThruText;
        }

        public static void Translate(this TextView textView)
        {
            textView = textView ?? throw new ArgumentNullException(nameof(textView));
            // A null Text stays null because of the conditional call.
            textView.Text = textView.Text?.Translate();
        }

        public static void Translate(this Button button)
        {
            if (button.Text != null || button.Text != string.Empty)
            {
                var translatedText = button?.Text?.Translate();
                if (translatedText != null || button.Text != string.Empty)
                {
                    button.Text = translatedText;
                }
            }
        }

        public static void SetCustomFontforSubString(this TextView view, string delimiter,
            FontPropertiesObject fontPropertiesObject)
        {
            // Builds the styled text from the property bag and sets it with BufferType Spannable
            // so the spans are kept.
            var spannableString = ManipulateSpannableString(delimiter, fontPropertiesObject);
            view.SetText(spannableString, TextView.BufferType.Spannable);
        }

        public static void SetCustomFontforSubString(this TextView view, string delimiter, string text,
            Activity activity = null, Context context = null, string fontName = null, bool underline = false,
            bool changeColour = false, bool verticalAlignmentTop = false, int colorR = 0, int colorG = 0,
            int colorB = 0, int colorA = 255, int fontSizeDP = -1, Action clickAction = null,
            Action[] clickActions = null)
        {
            // Every character of the delimiter acts as a separator and empty pieces are dropped:
            // "Tap *here* now" with "*" gives "Tap ", "here" and " now".
            var subStrings = text.Split(delimiter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            var currentLength = 0;
            // By default the pieces at odd index are styled; "here" in the example is index 1.
            var spaceIndex = 1;
            var currentIndex = 0;
            // Spans are placed on this delimiter-free copy, so "here" in the example covers
            // offsets 4 to 8 of "Tap here now".
            var spannableString = new SpannableString(text.Replace(delimiter, ""));
            if (text.StartsWith(delimiter))
            {
                // With a leading delimiter, as in "*Tap* now", the first piece "Tap" is index 0
                // and the even indexes are styled.
                spaceIndex = 0;
            }

            for (var i = 0; i < subStrings.Length; i++)
            {
                if (i % 2 == spaceIndex)
                {
                    // This single action is attached to every styled piece.
                    if (clickAction != null)
                    {
                        spannableString.SetSpan(
                            new CustomClickableSpan(clickAction),
                            currentLength, currentLength + subStrings[i].Length,
                            0);
                    }

                    // Actions are handed out in order, one per styled piece. Pieces beyond the
                    // array get none, and surplus actions go unused. A piece can carry both this
                    // span and the one above.
                    if (clickActions != null && currentIndex < clickActions.Length)
                    {
                        var actionToExecute = new CustomClickableSpan(clickActions[currentIndex]);
                        spannableString.SetSpan(
                            actionToExecute,
                            currentLength, currentLength + subStrings[i].Length,
                            0);
                        currentIndex++;
                    }

                    // When both activity and context are given, this overload adds two typeface
                    // spans to the same range.
                    if (fontName != null && activity != null)
                    {
                        spannableString.SetSpan(
                            new TypefaceSpanWithCustomFont(fontName, activity.Assets),
                            currentLength, currentLength + subStrings[i].Length,
                            SpanTypes.ExclusiveExclusive);
                    }

                    if (fontName != null && context != null)
                    {
                        spannableString.SetSpan(
                            new TypefaceSpanWithCustomFont(fontName, context.Assets),
                            currentLength, currentLength + subStrings[i].Length,
                            SpanTypes.ExclusiveExclusive);
                    }

                    if (underline)
                    {
                        spannableString.SetSpan(
                            new UnderlineSpan(),
                            currentLength, currentLength + subStrings[i].Length,
                            0);
                    }

                    // The true argument makes the size density-independent pixels.
                    if (fontSizeDP >= 0)
                    {
                        spannableString.SetSpan(
                            new AbsoluteSizeSpan(fontSizeDP, true),
                            currentLength, currentLength + subStrings[i].Length,
                            0);
                    }

                    if (changeColour)
                    {
                        // Color takes red, green, blue and alpha, each from 0 to 255.
                        var foregroundColorSpanFB = new Color(colorR, colorG, colorB, colorA);
                        spannableString.SetSpan(
                            new ForegroundColorSpan(foregroundColorSpanFB),
                            currentLength, currentLength + subStrings[i].Length,
                            0);
                    }

                    if (verticalAlignmentTop)
                    {
                        // Uses the view's current text size in pixels as the font size for the
                        // raised baseline.
                        spannableString.SetSpan(
                            new CustomVerticalReplacementSpan(view.TextSize),
                            currentLength, currentLength + subStrings[i].Length,
                            0);
                    }
                }

                // Every piece advances the offset, styled or not, which keeps the offsets aligned
                // with the delimiter-free text.
                currentLength += subStrings[i].Length;
            }

            view.SetText(spannableString, TextView.BufferType.Spannable);
        }

        public static SpannableString ManipulateSpannableString(string delimiter, FontPropertiesObject fontPropertiesObject)
        {
            int firstIndex = 0;
            int secondIndex = 0;
            int currentLength = 0;
            int spaceIndex = 1;
            int currentIndex = 0;
            // A supplied SpannableString takes precedence over Text, and the builder copies its
            // existing spans so they survive.
            var spannableString = fontPropertiesObject.SpannableString ?? new SpannableString(fontPropertiesObject.Text ?? string.Empty);
            var spannableStringBuilder = new SpannableStringBuilder(spannableString);
            // Overwrites the caller's Text with the plain characters, which changes the object
            // that was passed in.
            fontPropertiesObject.Text = spannableString.ToString() ?? string.Empty;
            // A null delimiter makes this lifted comparison false, so removal is skipped.
            if (fontPropertiesObject.Text.Length > 0 &&
                delimiter?.Length <= fontPropertiesObject.Text.Length)
            {
                firstIndex = fontPropertiesObject.Text?.IndexOf(delimiter) ?? 0;
                secondIndex = fontPropertiesObject.Text?.IndexOf(delimiter, firstIndex + 1) ?? 0;

                if (firstIndex != -1 && secondIndex != -1)
                {
                    // Only the first two occurrences are removed, the second one first so that
                    // firstIndex stays valid. In "Tap *here* now", index 9 goes, then index 4,
                    // leaving "Tap here now".
                    spannableStringBuilder.Replace(secondIndex, secondIndex + delimiter?.Length ?? 0,
                        "");
                    spannableStringBuilder.Replace(firstIndex, firstIndex + delimiter?.Length ?? 0,
                        "");
                }
            }

            // The split uses Text, which still holds every delimiter, so the offsets below match
            // the builder only when the text holds one delimited pair.
            var subStrings = fontPropertiesObject.Text?.Split(delimiter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries) ?? new string[0];

            if (fontPropertiesObject.Text.StartsWith(delimiter))
            {
                spaceIndex = 0;
            }

            for (var i = 0; i < subStrings.Length; i++)
            {
                if (i % 2 == spaceIndex)
                {
                    if (fontPropertiesObject.ClickAction != null)
                    {
                        spannableStringBuilder.SetSpan(
                            new CustomClickableSpan(fontPropertiesObject.ClickAction),
                            currentLength, currentLength + subStrings[i].Length,
                            0);
                    }

                    if (fontPropertiesObject.ClickActions != null &&
                        currentIndex < fontPropertiesObject.ClickActions.Length)
                    {
                        var actionToExecute =
                            new CustomClickableSpan(fontPropertiesObject.ClickActions[currentIndex]);
                        spannableStringBuilder.SetSpan(
                            actionToExecute,
                            currentLength, currentLength + subStrings[i].Length,
                            0);
                        currentIndex++;
                    }

                    // Activity is preferred, and Context is used only when no Activity is set, so
                    // at most one typeface span is added.
                    if (fontPropertiesObject.FontName != null && fontPropertiesObject.Activity != null)
                    {
                        spannableStringBuilder.SetSpan(
                            new TypefaceSpanWithCustomFont(fontPropertiesObject.FontName,
                                fontPropertiesObject.Activity.Assets),
                            currentLength, currentLength + subStrings[i].Length,
                            SpanTypes.ExclusiveExclusive);
                    }
                    else if (fontPropertiesObject.FontName != null && fontPropertiesObject.Context != null)
                    {
                        spannableStringBuilder.SetSpan(
                            new TypefaceSpanWithCustomFont(fontPropertiesObject.FontName,
                                fontPropertiesObject.Context.Assets),
                            currentLength, currentLength + subStrings[i].Length,
                            SpanTypes.ExclusiveExclusive);
                    }

                    if (fontPropertiesObject.Underline)
                    {
                        spannableStringBuilder.SetSpan(
                            new UnderlineSpan(),
                            currentLength, currentLength + subStrings[i].Length,
                            0);
                    }

                    if (fontPropertiesObject.FontSizeDP >= 0)
                    {
                        spannableStringBuilder.SetSpan(
                            new AbsoluteSizeSpan(fontPropertiesObject.FontSizeDP, true),
                            currentLength, currentLength + subStrings[i].Length,
                            0);
                    }

                    if (fontPropertiesObject.ChangeColour)
                    {
                        var foregroundColorSpanFB = new Color(fontPropertiesObject.ColorR,
                            fontPropertiesObject.ColorG,
                            fontPropertiesObject.ColorB,
                            fontPropertiesObject.ColorA);
                        spannableStringBuilder.SetSpan(
                            new ForegroundColorSpan(foregroundColorSpanFB),
                            currentLength, currentLength + subStrings[i].Length,
                            0);
                    }

                    // No view is available here, so the text size must come from ViewTextSize; its
                    // default -1 skips this span.
                    if (fontPropertiesObject.VerticalAlignmentTop && fontPropertiesObject.ViewTextSize > 0)
                    {
                        spannableStringBuilder.SetSpan(
                            new CustomVerticalReplacementSpan(fontPropertiesObject.ViewTextSize),
                            currentLength, currentLength + subStrings[i].Length,
                            0);
                    }
                }

                currentLength += subStrings[i].Length;
            }

            // Returns a SpannableString copy of the builder, carrying all of its spans.
            return SpannableString.ValueOf(spannableStringBuilder);
        }
    }
}
