/*
 * Abstract base for the quickshop screens. OnCreate switches the window to resize when the soft
 * keyboard opens. OnCreateView builds the view through the base class, gets the input method
 * manager, passes the view to the subclass's SetupView and logs an analytics event. OnStop later
 * uses the stored view and manager to hide the keyboard, so OnCreateView must have run first.
 * Dispose also disposes the view model, but only on the managed path.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using TelmeZo;
using TelmeZo.ViewModels;
using System;

namespace NorviVio.Fragments.Quickshop
{
	public abstract class  QuickshopBaseFragment : BaseViewModelFragment<QuickshopViewModel>
	{
		protected InputMethodManager inputMethodManager;
		public override string Title => "Quickshop";

		protected RecyclerView FoundContentRecyclerView {get; set;}
		protected Button AddToBagButton {get; set;}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// Very important!
			Activity.Window.SetSoftInputMode(Android.Views.SoftInput.AdjustResize);
		}

		/// <summary>
		/// Kept so OnStop can reach the window token of the view built in OnCreateView.
		/// </summary>
		Android.Views.View view;
		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			view = base.OnCreateView(inflater, container, savedInstanceState);

			inputMethodManager = Activity.GetSystemService(Context.InputMethodService) as InputMethodManager;

			// SetupView runs after inputMethodManager is assigned, so subclasses can already use
			// it while wiring their widgets.
			SetupView(view);

			Analytics.TagEvent("Accessed Quickshop");

			return view;
		}

		/// <summary>
		/// Subclasses find and wire their widgets here. It runs once for each OnCreateView call.
		/// </summary>
		protected abstract void SetupView(Android.Views.View view);
		public override void OnStop()
		{
			// Hides the keyboard before leaving, so it does not stay over the welvalin screen.
			inputMethodManager.HideSoftInputFromWindow(view.WindowToken, 0);
			base.OnStop();
		}

		public override void OnResume()
		{
			base.OnResume();
		}

		/// <summary>
		/// Subclasses supply this click handler. This class never attaches it to AddToBagButton
		/// itself.
		/// </summary>
		abstract protected void AddToBagButton_Click(object sender, EventArgs e);

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (disposing)
			{
				ViewModel.Dispose();
			}
		}
	}
}
