/*
 * Shows the country the app is set to, with its name, its flag image and a note that changing it
 * needs a reinstall, all read from the client session. The primary navigation is hidden, and
 * toolbar scrolling is switched on only while the fragment is resumed.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bumptech.Glide;
using NorviVio.Activities.Start;
using TelmeZo;
using TelmeZo.Models;

namespace NorviVio.Fragments.International
{
    public class SelectCountryInfoFragment : BaseFragment
    {
        #region Public Properties

        protected override int LayoutResource => Resource.Layout.fragment_select_country_info_layout;

        #endregion

        #region Private Properties

        private TextView instructionTextView { get; set; }
        private TextView countryTextView { get; set; }
        private ImageView countryFlagImageView { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Set in the constructor, so the base fragment knows to hide primary navigation before the
        /// view is built.
        /// </summary>
        public SelectCountryInfoFragment()
        {
            HidePrimaryNavigation = true;
        }

        #endregion

        #region UI, Clicks Setup

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
                    Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            FindViewsById(view);
            // A missing country gives an empty name, both in this sentence and in countryTextView.
            instructionTextView.Text = "You’re currently shopping in " + (ClientSession.Current?.Country?.Name ?? string.Empty) + ", to change your country or region you will need to delete and reinstall the app.";
            countryTextView.Text = ClientSession.Current.Country?.Name ?? string.Empty;
            // Glide loads the flag from the country's image URL into the flag view, tied to the
            // activity reported by CrossCurrentActivity.
            Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity)
                .Load(ClientSession.Current.Country?.FlagImgUrl)
                .Into(countryFlagImageView);
            return view;
        }

        /// <summary>
        /// Paired with OnPause, so toolbar scrolling is on only while this screen is in front.
        /// </summary>
        public override void OnResume()
        {
            (Activity as StartPhoneActivity)?.ToggleToolbarScrolling(true);
            base.OnResume();
        }

        public override void OnPause()
        {
            (Activity as StartPhoneActivity)?.ToggleToolbarScrolling(false);
            base.OnPause();
        }

        private void FindViewsById(View view)
        {
            instructionTextView = view.FindViewById<TextView>(Resource.Id.instructionTextView);
            countryTextView = view.FindViewById<TextView>(Resource.Id.countryTextView);
            countryFlagImageView = view.FindViewById<ImageView>(Resource.Id.countryFlagImageView);
        }

        #endregion
    }
}
