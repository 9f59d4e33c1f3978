/*
 * Shows one SBCInfoPages object as a vertical RecyclerView list, with an optional page image
 * loaded by Glide. When the page has no image, the image view is hidden and the list is
 * re-anchored to the parent's top and start edges. When hosted by StartPhoneActivity, the fragment
 * also turns on toolbar scrolling there.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Bumptech.Glide;
using TelmeZo;
using TelmeZo.Models.SBChairs;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Adapters.SofasBedsChairs;
using NorviVio.Activities.Start;

namespace NorviVio.Fragments.SofaBedChairs
{
    public class SBCFurtherInfoFragment : BaseFragment
    {
        protected ConstraintLayout FurtherInfoConstraintLayout;
        protected RecyclerView FurtherInfoRecyclerView;
        protected ImageView FurtherInfoPageImageView;
        /// <summary>
        /// Supplied through the constructor; both the adapter and the image branch in OnCreateView
        /// read it.
        /// </summary>
        protected SBCInfoPages InfoPages;
        private StartPhoneActivity parentAc;

        protected override int LayoutResource => Resource.Layout.fragment_sbc_further_info;

        public override bool ShouldReattachOnRotate => true;

        public SBCFurtherInfoFragment(SBCInfoPages infoPages)
        {
            this.InfoPages = infoPages;
            HidePrimaryNavigation = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            // Under any other host activity the toolbar setting is skipped, and parentAc stays
            // null.
            parentAc = Activity as StartPhoneActivity;
            if (parentAc != null)
            {
                parentAc.ToggleToolbarScrolling(true);
            }
            SetViewReferencees(view);
            SetupRecycler();

            // Uses the string extension's null-or-empty check to choose between loading the image
            // and collapsing its space.
            if (!InfoPages.PageImage.IsNullOrEmpty())
            {
                Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity)
                .Load(InfoPages?.PageImage)
                .Into(FurtherInfoPageImageView);
            }
            else
            {
                FurtherInfoPageImageView.Visibility = ViewStates.Gone;
                // Clone copies the layout's current constraints, so only the list's start and top
                // change when the set is applied. Otherwise those edges stay where the layout file
                // put them.
                ConstraintSet set = new ConstraintSet();
                set.Clone(FurtherInfoConstraintLayout);
                set.Connect(FurtherInfoRecyclerView.Id, ConstraintSet.Start, ConstraintSet.ParentId, ConstraintSet.Start);
                set.Connect(FurtherInfoRecyclerView.Id, ConstraintSet.Top, ConstraintSet.ParentId, ConstraintSet.Top);
                set.ApplyTo(FurtherInfoConstraintLayout);
            }
            return view;
        }

        private void SetViewReferencees(View view)
        {
            FurtherInfoConstraintLayout = view.FindViewById<ConstraintLayout>(Resource.Id.further_info_constraint_layout);
            FurtherInfoRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.further_info_recycler);
            FurtherInfoPageImageView = view.FindViewById<ImageView>(Resource.Id.further_info_page_image);
        }

        private void SetupRecycler()
        {
            SBCFurtherInfoRecyclerAdapter adapter = new SBCFurtherInfoRecyclerAdapter(InfoPages);
            FurtherInfoRecyclerView.SetAdapter(adapter);
            // A LinearLayoutManager with no orientation argument lays items out vertically.
            FurtherInfoRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
        }
    }
}
