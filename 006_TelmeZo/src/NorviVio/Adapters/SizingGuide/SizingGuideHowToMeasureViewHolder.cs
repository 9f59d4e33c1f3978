/*
 * Builds the size guide "how to measure" section from a HowToMeasure model. The constructor finds
 * the title, main image and instruction container in the layout and styles the title; SetUpUI then
 * fills them. The main image is loaded with Glide and shown only when the load succeeds. Each
 * instruction becomes an inflated row with a numbered round bullet and its text, added to a
 * vertical container. The style applicators and the style provider come in through the constructor
 * instead of being resolved here.
 */
using System;
using Android.Views;
using Android.Widget;
using Android.Content.Res;
using AndroidX.RecyclerView.Widget;
using TotalPlatformCommon.Android.Controls;
using TotalPlatformCommon.Android.Providers;
using TelmeZo.Models.SizeGuide;
using Xamarin.Forms;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers;
using Bumptech.Glide;
using NorviVio.Helpers;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Android.AndroidInterfaceImplementations;

using View = Android.Views.View;
using Orientation = Android.Widget.Orientation;

namespace NorviVio.Adapters.SizingGuide
{
    public class SizingGuideHowToMeasureViewHolder : RecyclerView.ViewHolder
    {
        #region INTERNAL VARIABLES

        /// <summary>
        /// Working references for the instruction row being built. They are reassigned on every
        /// loop pass, so afterwards they point only at the last row.
        /// </summary>
        View howToMeasureInstructionView;
        ImageView howToMeasureCountImageView;
        TextView howToMeasureCountTextView;
        TextView howToMeasureContentTextView;

        readonly LinearLayout howToMeasureInstructionsContainer;
        readonly ResizableImageView howToMeasureMainImageView;
        readonly TextView howToMeasureTitleTextView;
        readonly LayoutInflater howToMeasureInstructionLayoutInflater;

        readonly IAndroidLabelStyleApplicator labelStyleApplicator;
        readonly IAndroidViewStyleApplicator viewStyleApplicator;
        readonly IControlStyleProvider styleProvider;

        #endregion

        #region CONSTRUCTOR

        public SizingGuideHowToMeasureViewHolder(View parent, HowToMeasure howToMeasure,
           IAndroidLabelStyleApplicator labelStyleApplicator,
           IAndroidViewStyleApplicator viewStyleApplicator,
           IControlStyleProvider styleProvider) : base(parent)
        {
            this.labelStyleApplicator = labelStyleApplicator;
            this.viewStyleApplicator = viewStyleApplicator;
            this.styleProvider = styleProvider;

            howToMeasureMainImageView = parent.FindViewById<ResizableImageView>(Resource.Id.howToMeasureMainImageView);
            howToMeasureTitleTextView = parent.FindViewById<TextView>(Resource.Id.howToMeasureTitleTextView);
            howToMeasureInstructionsContainer = parent.FindViewById<LinearLayout>(Resource.Id.howToMeasureInstructionsContainer);
            howToMeasureInstructionLayoutInflater = LayoutInflater.From(parent.Context);

            labelStyleApplicator.ApplyStyle(howToMeasureTitleTextView, "SizingGuideHowToMeasureTitle");

            SetUpUI(howToMeasure);
        }


        #endregion

        #region PRIVATE VARIABLES

        private void SetUpUI(HowToMeasure howToMeasure)
        {
            howToMeasureInstructionsContainer.Orientation = Orientation.Vertical;

            // The title text goes through the label style applicator with the same style name used
            // when the title was styled in the constructor.
            labelStyleApplicator.SetText(howToMeasureTitleTextView, "SizingGuideHowToMeasureTitle", howToMeasure.Header);


            // With a URL, visibility is decided by the load result: shown on success, hidden and
            // cleared on failure.
            if (howToMeasure?.ImageUrl != null)
            {
                var generic = new GenericGlideRequestListener();
                generic.SuccesAction = () =>
                {
                    howToMeasureMainImageView.Visibility = ViewStates.Visible;
                };
                // A failed load hides and clears the image, so a broken URL leaves no empty gap in
                // the section.
                generic.FailedAction = () =>
                {
                    howToMeasureMainImageView.Visibility = ViewStates.Gone;
                    howToMeasureMainImageView.SetImageResource(Android.Resource.Color.Transparent);
                };

                Glide
                    .With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity)
                    .Load(howToMeasure?.ImageUrl)
                    .Listener(generic)
                    .Into(howToMeasureMainImageView);
            }
            else
            {
                howToMeasureMainImageView.Visibility = ViewStates.Gone;
                howToMeasureMainImageView.SetImageResource(Android.Resource.Color.Transparent);
            }


            foreach (var instruction in howToMeasure.Instructions)
            {
                // Inflated with no parent, so the row's root layout attributes are not applied;
                // AddView gives it the container's default layout parameters.
                howToMeasureInstructionView = howToMeasureInstructionLayoutInflater.Inflate(Resource.Layout.sizing_guide_how_to_measure_content, null);
                howToMeasureCountImageView = howToMeasureInstructionView.FindViewById<ImageView>(Resource.Id.howToMeasureBulletImageView);
                howToMeasureCountTextView = howToMeasureInstructionView.FindViewById<TextView>(Resource.Id.howToMeasureBulletTextView);
                howToMeasureContentTextView = howToMeasureInstructionView.FindViewById<TextView>(Resource.Id.howToMeasureContentTextView);

               
                // Posted so it runs after layout, when MeasuredWidth is known. The lambda uses the
                // image view passed alongside it, not the field, which is reassigned on each loop
                // pass.
                howToMeasureCountImageView.Post(new RunnableAction<ImageView>((imageView) =>
                {
                    var viewStyle = styleProvider.GetStyle<ViewControlStyle>("SizingGuideHowToMeasureBullet");
                    // Half the measured width turns a square bullet into a circle; a 48px wide
                    // bullet gets a radius of 24.
                    viewStyle.CornerRadius = new CornerRadius(imageView.MeasuredWidth / 2);
                    viewStyleApplicator.ApplyStyle(imageView, viewStyle);
                }, howToMeasureCountImageView));                
               

                // The bullet number is the instruction's own Index, not its place in the loop.
                howToMeasureCountTextView.Text = instruction.Index.ToString();
                // C# concatenation treats null as empty: a title of "Chest" with a description of
                // "Measure around" gives "Chest Measure around", and a null title gives " Measure
                // around".
                howToMeasureContentTextView.Text = instruction?.Title + " " + instruction?.Description;

                labelStyleApplicator.ApplyStyle(howToMeasureCountTextView, "SizingGuideHowToMeasureBulletNumber");

                // Rows are appended in the order of the Instructions collection, below any rows
                // already in the container.
                howToMeasureInstructionsContainer.AddView(howToMeasureInstructionView);
            }

        }

        #endregion
    }
}
