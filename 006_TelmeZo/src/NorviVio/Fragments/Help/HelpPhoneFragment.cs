/*
 * Builds an accordion of help topics: one row per topic in a LinearLayout, with at most one
 * expanded list of sections inserted directly below the open row. LoadData runs when the view is
 * created and again whenever HelpTopics becomes non-null, rebuilding all rows and reopening the
 * topic matching SelectedHelpTopicId. Taps go through topicView_Click, which closes the open group
 * before opening another, and arrows rotate to show the open state.
 */
using System;
using Android.Views.Animations;
using Android.Widget;
using NorviVio.Activities.Start;
using NorviVio.Adapters.Help;
using TelmeZo.Extensions;
using TelmeZo.Messages;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using TelmeZo.Infrastructure;
using NGraphics;
using TelmeZo.Models;

namespace NorviVio.Fragments.Help
{
	public class HelpPhoneFragment : HelpBaseFragment
    {
        /// <summary>
        /// Rows in the order of ViewModel.HelpTopics, so a row's index is its topic index.
        /// </summary>
        List<View> topicViews = new List<View>();
        private LinearLayout lstHelpTopics;
        private LinearLayout loaderLayout;
        private HelpTopicSectionsAdapter adapter;
        private int? selectedGroupIndex;
        private StartPhoneActivity startPhoneActivity;
        protected override int LayoutResource => Resource.Layout.HelpViewPhoneFragment;
 
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			this.inflater = inflater;

			View view = base.OnCreateView(inflater, container, savedInstanceState);
			this.lstHelpTopics = view.FindViewById<LinearLayout>(Resource.Id.lstHelpTopics);
            this.loaderLayout = view.FindViewById<LinearLayout>(Resource.Id.loaderLayout);

            LoadData();
            startPhoneActivity = Activity as StartPhoneActivity;
            startPhoneActivity.AddToolbarTitleText("Customer Service".Translate());

			return view;
		}
		
		public override void OnStop()
		{
			base.OnStop();
			// Undoes OnStart's fixed scrolling and removes the title added in OnCreateView.
			startPhoneActivity?.ToggleToolbarScrolling(fixedScrolling: false);
			startPhoneActivity?.RemoveToolbarTitleText();
		}

		public override void OnStart()
		{
			base.OnStart();
			startPhoneActivity?.ToggleToolbarScrolling(fixedScrolling: true);
            // Rows are rebuilt whenever HelpTopics is replaced with a non-null list, so topics
            // arriving after the view was built still appear.
            ViewModel.WatchProperty(nameof(ViewModel.HelpTopics), () =>
            {
                if (ViewModel.HelpTopics != null)
                {
                    LoadData();
                }
            });
		}

        public override void OnResume()
        {
            base.OnResume();
            topicViews.ForEach(v => v.Click += topicView_Click);
        }

        public override void OnPause()
        {
            topicViews.ForEach(v => v.Click -= topicView_Click);
            base.OnPause();
        }

        private void LoadData()
        {
            // Rows from an earlier load are removed from the layout before the list is replaced.
            lstHelpTopics.RemoveAllViews();
            // Reset because all rows and any expanded view were just removed; a stale index would
            // make CloseGroup remove the wrong child.
            selectedGroupIndex = null;
            topicViews = new List<View>();
            if (ViewModel.HelpTopics != null)
            {
                foreach (var helpTopic in ViewModel.HelpTopics)
                {
                    var welvalinTopicView = inflater.Inflate(Resource.Layout.HelpTopicPhoneView, lstHelpTopics, false);
                    TextView topicTextView = welvalinTopicView.FindViewById<TextView>(Resource.Id.txtHelpTopic);
                    ImageView arrowImage = welvalinTopicView.FindViewById<ImageView>(Resource.Id.helpArrow);
                    var image = ViewModel.ArrowImage as BitmapImage;
                    topicTextView.Text = helpTopic.Name;
                    arrowImage.SetImageBitmap(image.Bitmap);
                    topicViews.Add(welvalinTopicView);
                    // Subscribed here only while resumed; otherwise OnResume adds the handler.
                    if (IsResumed)
                        welvalinTopicView.Click += topicView_Click;
                    lstHelpTopics.AddView(welvalinTopicView);
                }

                // With a null list the loader stays visible and no rows are shown.
                loaderLayout.Visibility = ViewStates.Gone;
                SetSelectedGroup(ViewModel.SelectedHelpTopicId);
            }
        }

        /// <summary>
        /// Closing first leaves only topic rows, so topic i is layout child i. With rows A, B, C:
        /// tapping B opens 1 at child 2; tapping C closes 1 and opens 2 at child 3; tapping C again
        /// only closes it, as the previous index equals the current one.
        /// </summary>
        protected void topicView_Click(object sender, EventArgs e)
        {
            var previousGroupIndex = selectedGroupIndex;

            if (previousGroupIndex != null)
                CloseGroup(previousGroupIndex.Value);

            var currentOpenGroup = topicViews.IndexOf((View)sender);

            if (previousGroupIndex != currentOpenGroup)
                OpenGroup(currentOpenGroup);
        }

        private void OpenGroup(int currentOpenGroup)
        {
            // A new adapter is built for the tapped topic's sections each time a group opens.
            if (ViewModel?.HelpTopics?.Count > 0)
            {
                var expandedView = inflater.Inflate(Resource.Layout.ExpandableHelpTopicPhoneView, lstHelpTopics, false);
                ListView lstHelpSections = expandedView.FindViewById<ListView>(Resource.Id.lstHelpSections);
                adapter = new HelpTopicSectionsAdapter(Activity, ViewModel.HelpTopics[currentOpenGroup].Sections);
                lstHelpSections.Adapter = adapter;
                lstHelpTopics.AddView(expandedView, currentOpenGroup + 1);
                RotateArrow(currentOpenGroup, 0, 90f);

                selectedGroupIndex = currentOpenGroup;
            }
        }

        private void CloseGroup(int groupIndex)
        {
            // The expanded view sits at child groupIndex + 1, where OpenGroup inserted it.
            lstHelpTopics.RemoveViewAt(groupIndex + 1);
            RotateArrow(groupIndex, 90f, 0);
            selectedGroupIndex = null;
        }

        private void RotateArrow(int arrowIndex, float startAngle, float endAngle)
        {
            ImageView helpArrow = topicViews[arrowIndex].FindViewById<ImageView>(Resource.Id.helpArrow);

            // Pivot is given as fractions of the arrow's own size; FillAfter keeps the end angle
            // after the 200 ms turn, so an open arrow stays at 90 degrees.
            using (RotateAnimation anim = new RotateAnimation(startAngle, endAngle,
                Dimension.RelativeToSelf, (float)0.13461538,
                Dimension.RelativeToSelf, (float)0.40625))
            {
                anim.Duration = 200;
                anim.Interpolator = new LinearInterpolator();
                anim.FillAfter = true;

                helpArrow.StartAnimation(anim);
            }
        }

        private void SetSelectedGroup(string helpTopicId)
        {
            // When no topic has this id, every group stays closed.
            HelpTopic selectedTopic = ViewModel.HelpTopics.FirstOrDefault(x => x.Id == helpTopicId);

            if (selectedTopic != null)
            {
                int selectedGroupIndex = ViewModel.HelpTopics.IndexOf(selectedTopic);
                OpenGroup(selectedGroupIndex);
            }
        }
    }
}
