/*
 * Builds footer cards for search results in code rather than from a layout file. The short
 * constructor only adds an empty RelativeLayout that fills the card. The other constructor adds a
 * white container as wide as the screen minus 10dp on each side. That container holds a light 12dp
 * text view with the footer text and is padded differently for one-column and two-column layouts.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Platform.Controls;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Helpers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;

namespace NorviVio.Adapters.SearchResults
{
    public class SearchResultsFooterViewHolder : RecyclerView.ViewHolder
    {
        protected SearchResultsFooterViewHolder(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) :
            base(javaReference, transfer)
        {
        }

        public SearchResultsFooterViewHolder(CardView itemView) : base(itemView)
        {
            var footerRelativeLayout = new RelativeLayout(itemView.Context);
            var footerRelativeLayoutLp = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.MatchParent);

            footerRelativeLayout.LayoutParameters = footerRelativeLayoutLp;
            itemView.AddView(footerRelativeLayout);
        }

        public SearchResultsFooterViewHolder(CardView itemView,
            SearchResultsColumnLayout ColumnLayout = SearchResultsColumnLayout.TwoColumn,
            string footerText = null) : base(itemView)
        {
            // The string tags mark the card, container and text view, whose ids are random and so
            // have no fixed value to look up.
            itemView.Tag = "SearchResultsFooterCardView";
            // Clipping is turned off for children, padding and outline, so content is not cut at
            // the card's edges.
            itemView.SetClipChildren(false);
            itemView.SetClipToPadding(false);

            if ((int) Android.OS.Build.VERSION.SdkInt >=
                21) // LOLLIPOP (21): ClipToOutline is only available from API 21.
                itemView.ClipToOutline = false;

            // This is 10dp in pixels; at density 3 it is 30, which gives a footer 1020 px wide on
            // a 1080 px screen.
            var paddingSize = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>().GetPixelFromDips(10);
            var footerWidth = itemView.Context.Resources.DisplayMetrics.WidthPixels - (paddingSize * 2);

            var footerRelativeLayout = new RelativeLayout(itemView.Context);

            footerRelativeLayout.Id = Numerics.Rand.Next();
            footerRelativeLayout.Tag = "SearchResultsFooterContainer";
            footerRelativeLayout.SetBackgroundColor(Color.White);

            var footerRelativeLayoutLp = new RelativeLayout.LayoutParams(footerWidth,
                ViewGroup.LayoutParams.WrapContent);
            footerRelativeLayoutLp.SetMargins(0, 0, 0, 0);

            footerRelativeLayout.LayoutParameters = footerRelativeLayoutLp;

            if (ColumnLayout == SearchResultsColumnLayout.OneColumn)
            {
                // On a 1080 px screen with 30 px padding, halfBleed is 226 (226.8 truncated),
                // giving left padding -196, right 196, top 120 and bottom 60.
                var halfBleed = (int) (itemView.Context.Resources.DisplayMetrics.WidthPixels * 0.21);
                footerRelativeLayout.SetPadding(-halfBleed + paddingSize, paddingSize * 4, halfBleed - paddingSize,
                    paddingSize * 2);
            }
            else
            {
                // Two-column footers get no side padding, four units on top and three below, for
                // example 120 and 90 px with 30 px units.
                footerRelativeLayout.SetPadding(0, paddingSize * 4, 0, paddingSize * 3);
            }

            var titleTextView = new TextViewWithCustomFont(itemView.Context);
            titleTextView.Id = Numerics.Rand.Next();
            titleTextView.Tag = "SearchResultsFooterText";
            titleTextView.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent);

            titleTextView.SetCustomFont("Fonts/AzoSans-Light.otf");
            titleTextView.SetTextSize(Android.Util.ComplexUnitType.Dip, 12);
            titleTextView.Text = footerText;

            footerRelativeLayout.AddView(titleTextView);

            itemView.AddView(footerRelativeLayout);
        }
    }
}
