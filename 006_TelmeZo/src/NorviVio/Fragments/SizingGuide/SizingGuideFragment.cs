/*
 * Shows the measurement guide as a vertical list built from SizingGuideViewModel. The style and
 * text providers given to the constructor are passed to a SizingGuidePhoneAdapter created in
 * OnCreateView. OnCreateView also sets the host StartPhoneActivity's toolbar title and disables
 * toolbar scrolling. OnStart has the view model build its element list using the Error flag, then
 * attaches the adapter and a vertical LinearLayoutManager. OnStop removes the toolbar title again.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Adapters.SizingGuide;
using NorviVio.Fragments.ProductPage;
using TelmeZo.Extensions;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers.SupportProviders;

namespace NorviVio.Fragments.SizingGuide
{
    public class SizingGuideFragment : BaseViewModelFragment<SizingGuideViewModel>
    {
        public override string Title => "Sizing Guide";

        private SizingGuidePhoneAdapter SizingGuidePhoneAdapter;

        /// <summary>
        /// Null when the fragment is hosted by any other activity type, in which case every toolbar
        /// call is skipped.
        /// </summary>
        private Activities.Start.StartPhoneActivity parentPhoneAc;

        private View view;

        private readonly IAndroidViewStyleApplicator viewStyleApplicator;
        private readonly IAndroidLabelStyleApplicator labelStyleApplicator;
        private readonly IControlStyleProvider styleProvider;
        private readonly IStringProvider stringProvider;
        private readonly IValueProvider valueProvider;

        protected override int LayoutResource => Resource.Layout.sizing_guide_pager_fragment;

        protected RecyclerView SizingGuideRecyclerView { get; set; }

        /// <summary>
        /// Passed to BuildElementList on every start, so it must be set before OnStart to affect
        /// the list.
        /// </summary>
        public bool Error { get; set; }

        public SizingGuideFragment(IAndroidViewStyleApplicator viewStyleApplicator, IAndroidLabelStyleApplicator labelStyleApplicator, IControlStyleProvider styleProvider, IStringProvider stringProvider, IValueProvider valueProvider)
        {
            this.viewStyleApplicator = viewStyleApplicator;
            this.labelStyleApplicator = labelStyleApplicator;
            this.styleProvider = styleProvider;
            this.stringProvider = stringProvider;
            this.valueProvider = valueProvider;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
           Bundle savedInstanceState)
        {
            view = base.OnCreateView(inflater, container, savedInstanceState);

            parentPhoneAc = Activity as Activities.Start.StartPhoneActivity;
            SizingGuideRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            // The adapter is also given the RecyclerView, in addition to the view model, activity
            // and providers.
            SizingGuidePhoneAdapter = new SizingGuidePhoneAdapter(ViewModel, Activity, viewStyleApplicator, labelStyleApplicator, stringProvider, valueProvider, styleProvider)
            {
                SizingGuideRecyclerView = SizingGuideRecyclerView
            };

            this.HidePrimaryNavigation = true;
            parentPhoneAc?.AddToolbarTitleText(Resources.GetString(Resource.String.MeasurementGuideTitle));
            parentPhoneAc?.ToggleToolbarScrolling(false);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // The list is rebuilt before the adapter is attached, on every start.
            ViewModel.BuildElementList(Error);
            SizingGuideRecyclerView.SetAdapter(SizingGuidePhoneAdapter);
            SizingGuideRecyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            // Setting the same adapter again makes the list rebind its rows under the new
            // configuration.
            SizingGuideRecyclerView.SetAdapter(SizingGuidePhoneAdapter);
        }

        public override void OnStop()
        {
            base.OnStop();
            parentPhoneAc?.RemoveToolbarTitleText();
        }
    }
}
