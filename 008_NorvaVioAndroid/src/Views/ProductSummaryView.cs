/*
 * Shows a product's title, price, was-price, item number, rating image, rating count and
 * special-event label, and rearranges them with a ConstraintSet according to view model flags.
 * Initialize finds the views, styles them and wires the review button before the base
 * initialization runs. After that, each view model property change reaches the PropertyChanged
 * switch. Text properties are copied into their labels, while the flag properties call setup
 * methods that recolour the price, toggle visibility and re-anchor the labels. Every setup method
 * uses the view fields, so they depend on Initialize having run first.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using NorvaVio.Shared.ViewModels;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Android.Views;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using NGraphics;
using Xamarin.Forms.Platform.Android;

namespace NorvaVio.Android.Views
{
    public class ProductSummaryView : BaseProductSummaryView
    {
        /// <summary>
        /// Filled by FindViewsByIds. The properties below wrap these same fields, so both names
        /// refer to the same view.
        /// </summary>
        TextView titleText;
        TextView priceText;
        TextView itemNumberText;
        TextView ratingCountText;
        ImageView ratingImageView;
        View reviewButton;
        TextView wasPriceText;
        TextView specialEventText;
        ConstraintLayout rootConstraintLayout;

        private readonly IFontProvider fontProvider;
        private readonly IColourProvider colourProvider;
        private readonly ITranslationProvider _translationProvider;

        TextView TitleLabel { get => titleText; set => titleText = value; }

        TextView PriceLabel { get => priceText; set => priceText = value; }

        TextView ItemNumber { get => itemNumberText; set => itemNumberText = value; }

        TextView RatingCount { get => ratingCountText; set => ratingCountText = value; }

        ImageView ImageView { get => ratingImageView; set => ratingImageView = value; }

        View ReviewButton { get => reviewButton; set => reviewButton = value; }

        TextView WasPriceText { get => wasPriceText; set => wasPriceText = value; }

        TextView SpecialEventText { get => specialEventText; set => specialEventText = value; }

        ConstraintLayout RootConstraintLayout { get => rootConstraintLayout; set => rootConstraintLayout = value; }

        protected override int LayoutResource { get { return Resource.Layout.WelvalinProductSummaryView; } }

        public ProductSummaryView(Context context, ITranslationProvider translationProvider, IClientSession clientSession, ISvgProvider svgProvider, IAndroidLabelStyleApplicator labelApplicator, IAndroidImageProvider imageProvider, IControlStyleProvider controlStyleProvider, IStringFormatProvider stringFormatProvider) : base(context, translationProvider, clientSession, svgProvider, labelApplicator, imageProvider, controlStyleProvider, stringFormatProvider)
        {
            // Resolved from the container here instead of being taken from the constructor
            // parameters, so each must be registered there.
            fontProvider = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<IFontProvider>();
            colourProvider = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<IColourProvider>();
            _translationProvider = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<ITranslationProvider>();
        }

        public override void Initialize()
        {
            // Views must be found before styling and before the click handler is wired, because
            // both use the fields.
            FindViewsByIds();
            ApplyStyles();

            // A lambda is subscribed on each Initialize call and runs the reviews command with a
            // null parameter.
            ReviewButton.Click += ((s, e) =>
            {
                ViewModel.ShowReviewsCommand.Execute(null);
            });

            base.Initialize();
        }

        private void ApplyStyles()
        {
            // Styles are chosen by key. WasPriceText is not styled here; it gets its style later,
            // depending on clearance or was-price state.
            labelApplicator.ApplyStyle(TitleLabel, "ProductTitleLabel");
            labelApplicator.ApplyStyle(PriceLabel, "ProductPriceLabel");
            labelApplicator.ApplyStyle(ItemNumber, "ProductItemNumberLabel");
            labelApplicator.ApplyStyle(RatingCount, "ProductRatingCountLabel");
            labelApplicator.ApplyStyle(SpecialEventText, "ProductSpecialEventTitleLabel");
        }

        private void FindViewsByIds()
        {
            titleText = FindViewById<TextView>(Resource.Id.TitleText);
            priceText = FindViewById<TextView>(Resource.Id.PriceText);
            itemNumberText = FindViewById<TextView>(Resource.Id.ItemNumberText);
            ratingCountText = FindViewById<TextView>(Resource.Id.RatingCountText);
            ratingImageView = FindViewById<ImageView>(Resource.Id.RatingImageView);
            reviewButton = FindViewById<View>(Resource.Id.ReviewButton);
            wasPriceText = FindViewById<TextView>(Resource.Id.WasPriceText);
            specialEventText = FindViewById<TextView>(Resource.Id.SpecialEventText);
            rootConstraintLayout = FindViewById<ConstraintLayout>(Resource.Id.RootConstraintLayout);
        }

        /// <summary>
        /// Runs only when IsClearance is true: it sets the sale colour, shows the was-price label
        /// and re-anchors the labels. When the flag is false nothing changes, so the colour and
        /// visibility left by earlier setup calls remain.
        /// </summary>
        private void SetupClearance()
        {
            if (ViewModel.IsClearance)
            {
                PriceLabel.SetTextColor(colourProvider.SalePriceTextColor.ToAndroid());
                WasPriceText.Visibility = ViewStates.Visible;

                ConstraintSet constraintSet = new ConstraintSet();

                // Cloning copies the layout's current constraints, so only the edges cleared and
                // reconnected below change when ApplyTo writes the set back.
                constraintSet.Clone(rootConstraintLayout);

                // The item number's end anchor is cleared and its start is pinned to the parent's
                // start, so it sits at the left edge with a top margin of 3.
                constraintSet.Clear(ItemNumber.Id, ConstraintSet.End);
                constraintSet.Connect(ItemNumber.Id, ConstraintSet.Start,
                    rootConstraintLayout.Id, ConstraintSet.Start);
                constraintSet.SetMargin(ItemNumber.Id, ConstraintSet.Top, 3);

                constraintSet.Clear(PriceLabel.Id, ConstraintSet.Top);
                constraintSet.Connect(PriceLabel.Id, ConstraintSet.Top,
                    rootConstraintLayout.Id, ConstraintSet.Top);

                // This depends on WasPriceText.Text already being set by an earlier WasPriceLabel
                // change. A was-price arriving after this call does not rerun this branch.
                if (!string.IsNullOrEmpty(WasPriceText.Text))
                {
                    labelApplicator.ApplyStyle(WasPriceText, "ProductOriginalPriceLabel");

                    constraintSet.Clear(WasPriceText.Id, ConstraintSet.Top);
                    constraintSet.Connect(WasPriceText.Id, ConstraintSet.Top,
                        TitleLabel.Id, ConstraintSet.Bottom);
                    constraintSet.SetMargin(WasPriceText.Id, ConstraintSet.Top, 3);
                }

                constraintSet.ApplyTo(rootConstraintLayout);
            }
        }

        /// <summary>
        /// Sets the price colour and the special-event label's visibility, then always rebuilds the
        /// layout through SetupConstraints. Each flag handler sets the price colour, so the last
        /// one to run decides it. For example, IsDiscount true followed by IsSpecialEvent false
        /// leaves the normal price colour.
        /// </summary>
        private void SetupSpecialEvent()
        {
            if (ViewModel.IsSpecialEvent)
            {
                PriceLabel.SetTextColor(colourProvider.SpecialEventColor.ToAndroid());
                SpecialEventText.Visibility = ViewStates.Visible;
            }
            else
            {
                SpecialEventText.Visibility = ViewStates.Gone;
                PriceLabel.SetTextColor(colourProvider.ProductPriceTextColour.ToAndroid());
            }
            SetupConstraints();
        }

        /// <summary>
        /// Discounted products get the sale colour and all others the normal price colour; the
        /// constraints are then rebuilt as well.
        /// </summary>
        private void SetupDiscounted()
        {
            if (ViewModel.IsDiscount) 
                PriceLabel.SetTextColor(colourProvider.SalePriceTextColor.ToAndroid());
            else
                PriceLabel.SetTextColor(colourProvider.ProductPriceTextColour.ToAndroid());

            SetupConstraints();
        }

        /// <summary>
        /// Picks one of two arrangements based on whether WasPriceText has text. With a was-price,
        /// the title ends 10 before the was-price, the price sits 3 below the title and the item
        /// number sits 3 below the price. Without one, the price is pinned to the parent's top, the
        /// title ends 10 before the price and the item number sits 3 below the title.
        /// </summary>
        private void SetupConstraints()
        {
            ConstraintSet constraintSet = new ConstraintSet();

            constraintSet.Clone(rootConstraintLayout);

            // Empty text is the switch here, and PropertyChanged blanks the text whenever the
            // was-price is missing or equals the price.
            if (!string.IsNullOrEmpty(WasPriceText.Text))
            {
                labelApplicator.ApplyStyle(WasPriceText, "ProductWasPriceLabel");

                constraintSet.Clear(PriceLabel.Id, ConstraintSet.Top);
                constraintSet.Connect(PriceLabel.Id, ConstraintSet.Top,
                        TitleLabel.Id, ConstraintSet.Bottom);
                constraintSet.SetMargin(PriceLabel.Id, ConstraintSet.Top, 3);

                constraintSet.Clear(ItemNumber.Id, ConstraintSet.Top);
                constraintSet.Connect(ItemNumber.Id, ConstraintSet.Top,
                        PriceLabel.Id, ConstraintSet.Bottom);
                constraintSet.SetMargin(ItemNumber.Id, ConstraintSet.Top, 3);

                constraintSet.Clear(TitleLabel.Id, ConstraintSet.End);
                constraintSet.Connect(TitleLabel.Id, ConstraintSet.End,
                        wasPriceText.Id, ConstraintSet.Start);
                constraintSet.SetMargin(TitleLabel.Id, ConstraintSet.End, 10);

                constraintSet.ApplyTo(rootConstraintLayout);
                // Visibility is set after ApplyTo, so the label appears with its new anchors
                // already in place.
                WasPriceText.Visibility = ViewStates.Visible;
            }
            else
            {
                constraintSet.Clear(PriceLabel.Id, ConstraintSet.Top);
                constraintSet.Connect(PriceLabel.Id, ConstraintSet.Top,
                    RootConstraintLayout.Id, ConstraintSet.Top);
                constraintSet.SetMargin(PriceLabel.Id, ConstraintSet.Top, 3);

                constraintSet.Clear(ItemNumber.Id, ConstraintSet.Top);
                constraintSet.Connect(ItemNumber.Id, ConstraintSet.Top,
                        TitleLabel.Id, ConstraintSet.Bottom);
                constraintSet.SetMargin(ItemNumber.Id, ConstraintSet.Top, 3);

                constraintSet.Clear(TitleLabel.Id, ConstraintSet.End);
                constraintSet.Connect(TitleLabel.Id, ConstraintSet.End,
                        PriceLabel.Id, ConstraintSet.Start);
                constraintSet.SetMargin(TitleLabel.Id, ConstraintSet.End, 10);

                constraintSet.ApplyTo(rootConstraintLayout);
                WasPriceText.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// A positive Rating fills the count, with null becoming empty. The three rating views are
        /// shown only when an image exists, and the cast requires that image to be an NGraphics
        /// BitmapImage. With a positive rating but a null image, visibility is left as it was. A
        /// zero or negative rating hides all three views.
        /// </summary>
        private void SetupRatings()
        {
            if (ViewModel.Rating > 0)
            {
                RatingCount.Text = ViewModel.RatingCount ?? string.Empty;
                if (ViewModel.RatingImageView != null)
                {
                    var image = (BitmapImage)ViewModel.RatingImageView;
                    ImageView.SetImageBitmap(image.Bitmap);
                    ImageView.Visibility = ViewStates.Visible;
                    ReviewButton.Visibility = ViewStates.Visible;
                    RatingCount.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                RatingCount.Visibility = ViewStates.Gone;
                ImageView.Visibility = ViewStates.Gone;
                ReviewButton.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Dispatches on the changed property's name. The first four cases use string literals that
        /// must match the view model's property names exactly, and any name not listed is ignored.
        /// </summary>
        private void PropertyChanged(string propertyName)
        {
            switch (propertyName)
            {
                case "TitleLabel": 
                    TitleLabel.Text = ViewModel.TitleLabel;
                    break;
                case "ItemNumberLabel":
                    ItemNumber.Text = ViewModel.ItemNumberLabel;
                    break;
                case "PriceLabel":
                    PriceLabel.Text = ViewModel.PriceLabel;
                    break;
                case "WasPriceLabel":
                    // For example, a WasPriceLabel of "20.00" with a PriceLabel of "15.00" gives
                    // the translated "Was" followed by " 20.00", while equal values give empty
                    // text. This change alone does not rerun SetupConstraints, so the layout
                    // follows on the next flag change.
                    WasPriceText.Text = !string.IsNullOrEmpty(ViewModel.WasPriceLabel) && !ViewModel.WasPriceLabel.Equals(ViewModel.PriceLabel)
                        ? _translationProvider.Translate("Was") + " " + ViewModel.WasPriceLabel
                        : string.Empty;
                    break;
                // Both rating properties come here. The raw count is assigned first, and
                // SetupRatings then reassigns it with null replaced by empty text when the rating
                // is positive.
                case nameof(ViewModel.Rating):
                case nameof(ViewModel.RatingImageView):
                    RatingCount.Text = ViewModel.RatingCount;
                    SetupRatings();
                    break;
                case nameof(ViewModel.IsSpecialEvent):
                    SetupSpecialEvent();
                    break;
                case nameof(ViewModel.IsClearance):
                    SetupClearance();
                    break;
                case nameof(ViewModel.IsDiscount):
                    SetupDiscounted();
                    break;
            }
        }

        protected override void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The base handler runs first, then this view's own updates.
            base.ViewModel_PropertyChanged(sender, e);
            PropertyChanged(e.PropertyName);
        }
    }
}
