/*
 * Provides the common base for activities that each own a view model of type T, which is resolved
 * from the IoC container. Before the activity attaches, it sets the UI language to "ar" when the
 * selected language is right-to-left and to "en" otherwise. On API 21 to 24,
 * ApplyOverrideConfiguration and OnConfigurationChanged apply that locale again. OnCreate sets the
 * layout named by the subclass, initialises the view model and then checks Google Play services.
 * The rate-the-app dialog's buttons store a CompletedOrders record in the Akavache LocalMachine
 * cache.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Gms.Common;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using AndroidX.AppCompat.App;
using Java.Util;
using LocalyticsXamarin.Android;
using NorviVio.Helpers;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using Xamarin.Forms;
using IoCContainer = TotalPlatformCommon.Shared.IoCContainer;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace NorviVio.Activities
{
	public abstract class BaseActivity<T> : AppCompatActivity where T : BaseViewModel
	{
		/// <summary>
		/// Built once per activity instance during field initialisation, so it exists before
		/// AttachBaseContext or OnCreate runs.
		/// </summary>
		protected T ViewModel { get; } = IoCContainer.Current.Construct<T>();
		protected abstract int LayoutResource { get; }

		public Configuration overrideConfiguration;

		/// <summary>
		/// Static inside a generic class, so each closed BaseActivity&lt;T&gt; type has one builder
		/// shared by all its instances, and each call to RateThisAppDialog replaces it.
		/// </summary>
		private static AlertDialog.Builder LetsReviewDialogBuilder;

		/// <summary>
		/// Hold the last arguments passed to RateThisAppDialog.
		/// </summary>
		public int orders;
		public bool requests;

		protected override void AttachBaseContext(Android.Content.Context @base)
		{
			// The language is chosen before the base context is attached, so the resources this
			// activity loads come from the "ar" or "en" configuration.
			string locale = GetLocaleForContentDirection();
			overrideConfiguration = @base.Resources.Configuration;

			overrideConfiguration.SetLocale(new Locale(locale));
			Context context = @base.CreateConfigurationContext(overrideConfiguration);

			base.AttachBaseContext(context);
		}

		/// <summary>
		/// Only on API 21 to 24, this sets both the locale and the layout direction. It reads
		/// ClientSession alone, without the PrefCountry fallback, so when there is no session the
		/// locale is "en".
		/// </summary>
		public override void ApplyOverrideConfiguration(Configuration overrideConfiguration)
		{
			////ANDROID LOLLIPOP SUPPORT
			if ((int)Android.OS.Build.VERSION.SdkInt >= (int)BuildVersionCodes.Lollipop
				&& (int)Android.OS.Build.VERSION.SdkInt <= (int)BuildVersionCodes.N)
			{
				var locale = ClientSession.Current?.Country?.SelectedLanguage?.IsRightToLeft == true ? "ar" : "en";

				overrideConfiguration?.SetLocale(new Locale(locale));
				overrideConfiguration?.SetLayoutDirection(new Locale(locale));
			}
			base.ApplyOverrideConfiguration(overrideConfiguration);

		}

		/// <summary>
		/// Because this is async void, base.OnCreate and SetContentView run synchronously before
		/// the first await, so a subclass can find its views right after calling base.OnCreate. The
		/// Play services check runs only after InitAsync finishes.
		/// </summary>
		protected override async void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			Localytics.RegisterPush();
			SetContentView(LayoutResource);
			await ViewModel.InitAsync();
			IsPlayServicesAvailable();
		}

		/// <summary>
		/// Returns true only when Play services report Success. For an error the user can resolve,
		/// it returns false and leaves the activity open; for any other error it also finishes the
		/// activity.
		/// </summary>
		public bool IsPlayServicesAvailable()
		{
			int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
			if (resultCode != ConnectionResult.Success)
			{
				if (!GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
				{
					Finish();
				}
				return false;
			}
			else
			{
				return true;
			}
		}

		protected override void OnPause()
		{
			base.OnPause();
		}

		/// <summary>
		/// Uses the focused view's window token, or the decor root view's token when nothing has
		/// focus.
		/// </summary>
		public void HideKeyboard()
		{
			var inputMethodManager = GetSystemService(
											 Context.InputMethodService
									   ) as InputMethodManager;
			if (CurrentFocus != null)
			{
				inputMethodManager.HideSoftInputFromWindow(
					CurrentFocus.WindowToken,
					HideSoftInputFlags.None
				);
			}
			else
			{
				var v = Window.DecorView.RootView;

				inputMethodManager.HideSoftInputFromWindow(
					v.WindowToken,
					HideSoftInputFlags.None
				);
			}
		}

		public void RateThisAppDialog(bool nrequests, int norders)
		{

			requests = nrequests;
			orders = norders;

			// The builder is created and shown on the UI thread, so this method can be called from
			// background work.
			RunOnUiThread(() =>
			{

				LetsReviewDialogBuilder = new AlertDialog.Builder(this);
				LetsReviewDialogBuilder.SetMessage("If you enjoy using Welvalin, would you mind taking a moment to rate it? It won't take more than a minute. Thanks for your support!".Translate());
				LetsReviewDialogBuilder.SetPositiveButton("Rate The Welvalin App".Translate(), RateThisAppOKPrompt_Click);
				LetsReviewDialogBuilder.SetNeutralButton("Remind me later".Translate(), RateThisAppRemindMePrompt_Click);
				LetsReviewDialogBuilder.SetNegativeButton("No, Thanks".Translate(), RateThisAppCancelPrompt_Click);
				LetsReviewDialogBuilder.Show();
			});
		}

		/// <summary>
		/// Tries the Play Store app through the market URI, and opens the web store page if no
		/// activity handles it. In both cases it records that a rating was requested, with a count
		/// of 2.
		/// </summary>
		async void RateThisAppOKPrompt_Click(object sender, DialogClickEventArgs e)
		{
			try
			{
				StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=com.example.shop&hl=en")));
			}
			catch (ActivityNotFoundException)
			{
				StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.example.shop&hl=en")));
			}

			await SaveVariables(true, 2);
		}

		/// <summary>
		/// Declining stores the same record as rating: requested true, count 2.
		/// </summary>
		async void RateThisAppCancelPrompt_Click(object sender, DialogClickEventArgs e)
		{
			LetsReviewDialogBuilder.Dispose();
			await SaveVariables(true, 2);
		}

		/// <summary>
		/// Stores the record as not requested, with a count of 0.
		/// </summary>
		async void RateThisAppRemindMePrompt_Click(object sender, DialogClickEventArgs e)
		{
			await SaveVariables(false, 0);
		}

		/// <summary>
		/// Writes the single "CompletedOrders" entry, so each call replaces the previous record.
		/// </summary>
		public async Task SaveVariables(bool requested, int count)
		{
			var completedOrders = new CompletedOrders();
			completedOrders.OrdersCompleted = count;
			completedOrders.RatingAlreadyRequested = requested;
			await BlobCache.LocalMachine.InsertObject("CompletedOrders", completedOrders);
		}

		/// <summary>
		/// On API 21 to 24, this writes the chosen locale and newConfig's orientation into the base
		/// context's resources before newConfig is passed on.
		/// </summary>
		public override void OnConfigurationChanged(Configuration newConfig)
		{
			//Android L
			if ((int)Android.OS.Build.VERSION.SdkInt >= (int)BuildVersionCodes.Lollipop
			   && (int)Android.OS.Build.VERSION.SdkInt <= (int)BuildVersionCodes.N)
			{
				var locale = GetLocaleForContentDirection();

				overrideConfiguration = BaseContext.Resources.Configuration;
				overrideConfiguration.SetLocale(new Locale(locale));
				overrideConfiguration.Orientation = newConfig.Orientation;
				BaseContext.Resources.UpdateConfiguration(overrideConfiguration, BaseContext.Resources.DisplayMetrics);
			}
			base.OnConfigurationChanged(newConfig);
		}

		/// <summary>
		/// Prefers the live session's country and falls back to the saved preference. With neither,
		/// or with a left-to-right language, the result is "en".
		/// </summary>
		string GetLocaleForContentDirection()
		{
			var country = ClientSession.Current?.Country ?? AppSettingsProvider.PrefCountry;
			return country?.SelectedLanguage?.IsRightToLeft == true ? "ar" : "en";
		}
	}
}
