/*
 * Shows a row for an item code that was not recognised, with a translated sentence whose "Try
 * Again" and "Remove Item" phrases are tappable spans. The constructor builds the spans once and
 * stores the owner callbacks; InitViewHolder sets the position, the separator and the code text.
 * Each tap passes the bound position to its callback and then records an analytics event.
 */
using System;
using Android.Content;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Newtonsoft.Json;
using NorviVio.Helpers;
using TelmeZo;
using TelmeZo.Extensions;
using TelmeZo.Models;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;

namespace NorviVio.Adapters.Quickshop
{
    public class QuickshopPhoneStyleUnknownItemViewHolder : RecyclerView.ViewHolder
    {
        private Action<RecyclerView.ViewHolder, int> removeListener;
        private Action<int> tryAgainListener;
        /// <summary>
        /// Defaults to 0 until InitViewHolder; the tap handlers skip only NoPosition.
        /// </summary>
        private int position;

        public LinearLayout FoundLinearLayout { get; set; }
        public TextView ItemCodeTextView { get; set; }
        public TextView PleaseTextView { get; set; }
        public View SeparatorView { get; set; }

        public QuickshopPhoneStyleUnknownItemViewHolder(View itemView, Action<RecyclerView.ViewHolder, int> removeListener, Action<int> tryAgainListener) : base(itemView)
        {
            FoundLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.quickshopPhoneUnknownContainerLayout);
            ItemCodeTextView = itemView.FindViewById<TextView>(Resource.Id.quickshopPhoneUnknownSmaller);
            SeparatorView = itemView.FindViewById<View>(Resource.Id.quickshopPhoneItemSeparator);
            PleaseTextView = itemView.FindViewById<TextView>(Resource.Id.quickshopPhonePleaseTryAgain);

            var tryAgainText = "Try Again".Translate();
            var removeItemText = "Remove Item".Translate();
            var text = "Please Try Again or Remove Item".Translate();
            var spanTxt = new SpannableString(text);
            // The phrases are searched in the translated sentence ignoring case; if a phrase's
            // translation is not in the sentence, IndexOf gives -1 and SetSpan throws, which the
            // catch below handles.
            var tryAgainStartPos = text.IndexOf(tryAgainText, StringComparison.CurrentCultureIgnoreCase);
            var removeItemStartPos = text.IndexOf(removeItemText, StringComparison.CurrentCultureIgnoreCase);
            try
            {
                spanTxt.SetSpan(new CustomClickableSpan(() => TryAgainClick()), tryAgainStartPos, tryAgainStartPos + tryAgainText.Length, SpanTypes.ExclusiveExclusive);
                spanTxt.SetSpan(new CustomClickableSpan(() => ItemRemoveClick()), removeItemStartPos, removeItemStartPos + removeItemText.Length, SpanTypes.ExclusiveExclusive);
            }
            catch(Exception ex)
            {
                // Logs the selected language code with the error and hides the sentence; Invisible
                // still keeps its space in the layout.
                IoCContainer.Current.Resolve<IAppCenterLoggingProvider>().TrackEvent(nameof(QuickshopPhoneStyleUnknownItemViewHolder), $"Quickshop - No item found message missing translation for {ClientSession.Current.Country.SelectedLanguage.LanguageCode} ({ex.Message})");
                PleaseTextView.Visibility = ViewStates.Invisible;
            }

            PleaseTextView.TextFormatted = spanTxt;
            // LinkMovementMethod is needed for the clickable spans to receive taps.
            PleaseTextView.MovementMethod = new LinkMovementMethod();

            this.removeListener = removeListener;
            this.tryAgainListener = tryAgainListener;
        }


        public void InitViewHolder(int position, string itemCode)
        {
            this.position = position;
            Reset();

            // The first row has no separator above it.
            SeparatorView.Visibility = position == 0 ? ViewStates.Gone : ViewStates.Visible;
            // For code 123 in English this reads "Item number (123) not recognised", with the
            // second phrase lower-cased after translation.
            ItemCodeTextView.Text = "Item number".Translate() + " (" + itemCode + ") " + "not recognised".Translate().ToLower();
        }

        private void ItemRemoveClick()
        {
            if (position == RecyclerView.NoPosition)
            {
                return;
            }

            // The callback runs before the analytics event is sent.
            removeListener.Invoke(this, position);
            Analytics.TrackEvent("Quickshop", "Select", "quickshop-remove-item-cta-selected");
        }

        private void TryAgainClick()
        {
            if (position == RecyclerView.NoPosition)
            {
                return;
            }

            tryAgainListener.Invoke(position);
            Analytics.TrackEvent("Quickshop", "Select", "quickshop-try-again-cta-selected");
        }

        void Reset()
        {
            ItemCodeTextView.Text = string.Empty;
        }
    }
}
