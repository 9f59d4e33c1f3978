/*
 * Base fragment for a sign-out bar bound to an ISignOutBarViewModel: it styles the account and
 * sign-out labels, loads the account icon, and wires taps on the name, container and icon to the
 * view model's SignOutAsync. Visibility follows CanSignOut and the label text follows
 * AccountLabelText, refreshed when the view is created, on resume, and when the view model reports
 * a change to either property. Subclasses must assign the protected view fields before
 * OnViewCreated runs, since it dereferences them without checks.
 */
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.ComponentModel;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Android.Views;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;
using TelmeZo.Enumerations;
using System;


namespace TotalPlatformCommon.Android.Views
{
	public abstract class BaseHomeSignOutBarFragment : BaseTPFragment<ISignOutBarViewModel>
    {
		protected TextView signoutTextView;
		protected LinearLayout homeSignoutLinkContainer;
		protected ImageView homeSignoutLinkIcon;
		protected TextView homeSignoutUsersNameTextView;

		/// <summary>
		/// Assigned in OnViewCreated; UpdateText reads its TextCaseRequest, so it must be set
		/// before the first text update.
		/// </summary>
		private ButtonControlStyle accountTextStyle;

		protected ISvgProvider svgProvider;
		protected IAndroidLabelStyleApplicator labelApplicator;
		protected IAndroidImageProvider imageProvider;
		protected IControlStyleProvider controlStyleProvider;
		protected IStringFormatProvider stringFormatProvider;

		protected BaseHomeSignOutBarFragment(ISvgProvider svgProvider, IAndroidImageProvider imageProvider, 
            IControlStyleProvider controlStyleProvider, IAndroidLabelStyleApplicator labelApplicator, IStringFormatProvider stringFormatProvider)
			: base()
		{
			this.svgProvider = svgProvider;
			this.labelApplicator = labelApplicator;
			this.imageProvider = imageProvider;
			this.controlStyleProvider = controlStyleProvider;
			this.stringFormatProvider = stringFormatProvider;
		}

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
			// Loaded first because UpdateText below depends on it.
			accountTextStyle = controlStyleProvider.GetStyle<ButtonControlStyle>("MyAccountLabel");

			labelApplicator.ApplyStyle(homeSignoutUsersNameTextView, "MyAccountLabel");
			labelApplicator.ApplyStyle(signoutTextView, "SignoutLabelButton");

			// A bundled PNG takes precedence; otherwise the icon is rendered from SVG at 200x200
			// dp, and a result that is not an NGraphics.BitmapImage sets a null bitmap.
			if (imageProvider.TryGetImage("MyAccountIcon.png", out var imageBitmap))
			{
				homeSignoutLinkIcon.SetImageBitmap(imageBitmap);
			}
			else
			{
				homeSignoutLinkIcon.SetImageBitmap(((svgProvider.GetSvgImage("MyAccountIcon", 200, 200, UnitType.Dp))as NGraphics.BitmapImage)?.Bitmap);
			}

			UpdateVisibility();
			UpdateText();

			// Tapping the name, the container or the icon all start the same sign-out.
			homeSignoutUsersNameTextView.Click += async (s, e) =>
			{
				await ViewModel.SignOutAsync();
			};

			homeSignoutLinkContainer.Click += async (s, e) =>
			{
				await ViewModel.SignOutAsync();
			};

			homeSignoutLinkIcon.Click += async (s, e) =>
			{
				await ViewModel.SignOutAsync();
			};

            // The base call comes last, after styling and handlers are in place.
            base.OnViewCreated(view, savedInstanceState);
        }

		public override void OnResume()
		{
			base.OnResume();

			// Re-reads view model state that may have changed while the fragment was not resumed.
			UpdateVisibility();
			UpdateText();
		}

		void UpdateVisibility()
			=> View.Visibility = ViewModel.CanSignOut ? ViewStates.Visible : ViewStates.Gone;
		
        private void UpdateText()
            => homeSignoutUsersNameTextView.Text = stringFormatProvider.Format(ViewModel.AccountLabelText, accountTextStyle.TextCaseRequest);        

		protected override void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.ViewModel_PropertyChanged(sender, e);

			// Only CanSignOut and AccountLabelText trigger a refresh; any other property name maps
			// to null and is ignored.
			System.Action action = e.PropertyName switch
			{
				nameof(ViewModel.CanSignOut) => UpdateVisibility,
				nameof(ViewModel.AccountLabelText) => UpdateText,

				_ => null
			};

			action?.Invoke();
        }
	}
}
