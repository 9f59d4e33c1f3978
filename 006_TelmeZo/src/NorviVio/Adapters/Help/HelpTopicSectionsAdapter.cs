/*
 * Fills a list of help topic sections, one row per Section, and reuses recycled row views. Each
 * row's content is parsed from HTML and given a link movement method, so links inside it respond
 * to taps.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using TelmeZo.Models;

namespace NorviVio.Adapters.Help
{
    /// <summary>
    /// Adapter for the sections of an open help topic; each row shows the section title and its
    /// HTML content as text with working links.
    /// </summary>
    public class HelpTopicSectionsAdapter : BaseAdapter<Section>
    {
        private LayoutInflater inflator;

        public List<Section> Sections;

        public HelpTopicSectionsAdapter(Context context, List<Section> sections)
        {
            // A null list becomes empty, so Count and GetView need no null checks.
            this.Sections = sections ?? new List<Section>();
            this.inflator = LayoutInflater.From(context);
        }

        public override Section this[int position] => this.Sections[position];

        public override int Count => Sections.Count;

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? this.inflator.Inflate(Resource.Layout.HelpTopicSectionItem, parent, false);
            // ElementAtOrDefault yields null past the end, which leaves the title and content
            // blank instead of throwing.
            var section = this.Sections.ElementAtOrDefault(position);

            TextView titleTextView = view.FindViewById<TextView>(Resource.Id.HelpTopicSectionTitleText);
            TextView contentTextView = view.FindViewById<TextView>(Resource.Id.HelpTopicSectionHtmlContentText);

            titleTextView.Text = section?.Title;
            contentTextView.TextFormatted = Html.FromHtml(section?.HtmlContent ?? string.Empty);
            // Without LinkMovementMethod the parsed links would show but would not respond to
            // taps.
            contentTextView.MovementMethod = LinkMovementMethod.Instance;

            return view;
        }
    }
}
