/*
 * Shows the home footer with the support text and call-charge text taken from the view model, and
 * runs the view model's dialer command when the support text is tapped. The two static services
 * are resolved from the IoC container once, when the type is first used, and are shared by every
 * instance. OnCreateView reads ViewModel, so it must already be available when the view is
 * created.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using NorvaVio.Shared.ViewModels;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Android.Views;
using TotalPlatformCommon.Shared.Providers;

namespace NorvaVio.Android.Fragments
{
    public class HomeFooterFragment : BaseTPFragment<HomeFooterViewModel>
    {
        /// <summary>
        /// Resolved during type initialization, so the container must have this registration before
        /// the class is first touched.
        /// </summary>
        private static readonly IAndroidLabelStyleApplicator labelApplicator =
            TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<IAndroidLabelStyleApplicator>();

        private static readonly IFontProvider fontProvider =
            TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<IFontProvider>();

        protected override int LayoutResource => Resource.Layout.WelvalinHomeFooter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            // The ids looked up below must exist in this layout, or FindViewById returns null and
            // the next line throws.
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            var callNumberTextView = view.FindViewById<TextView>(Resource.Id.CallNumberTextView);
            callNumberTextView.Text = ViewModel.SupportText;
            // The handler is attached to each newly created view, so every recreated footer gets
            // its own subscription.
            callNumberTextView.Click += CallNumberTextView_Click;

            var callChargesTextView = view.FindViewById<TextView>(Resource.Id.CallChargesTextView);
            callChargesTextView.Text = ViewModel.CallChargeText;

            // Both labels get the same regular-weight font style.
            labelApplicator.ApplyStyle(callNumberTextView, new TotalPlatformCommon.Shared.Models.Styles.LabelControlStyle(fontProvider.GetFont(TotalPlatformCommon.Shared.Enumerations.FontWeight.Regular)));
            labelApplicator.ApplyStyle(callChargesTextView, new TotalPlatformCommon.Shared.Models.Styles.LabelControlStyle(fontProvider.GetFont(TotalPlatformCommon.Shared.Enumerations.FontWeight.Regular)));

            return view;
        }

        private void CallNumberTextView_Click(object sender, EventArgs e)
        {
            ViewModel.OpenDialerCommand.Execute(null);
        }
    }
}
