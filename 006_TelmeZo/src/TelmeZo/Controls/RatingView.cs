/*
 * A Xamarin.Forms layout that shows a rating as five star images, each whole, half or empty
 * according to Value. A null, zero or negative Value hides every star and measures as zero size.
 * Each change to Value calls Update, and a change of flow direction mirrors every star
 * horizontally. Stars are placed left to right at steps of 13 units inside a fixed 64 by 12 size.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace TelmeZo.Controls
{
    public class RatingView : Layout<View>
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double?), typeof(RatingView), null, propertyChanged: ValuePropertyChanged);

        public RatingView()
        {
            for (var i = 0; i < StarCount; i++)
            {
                // The stars begin empty. The Update call below then hides them, because Value
                // starts as null.
                var image = new Image { Source = ImageSource.FromFile(EmptyStar), WidthRequest = StarSize, HeightRequest = StarSize, Aspect = Aspect.AspectFit, };
                _images.Add(image);
                Children.Add(image);
            }

            Update();
        }

        public double? Value
        {
            get => (double?) GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        private static void ValuePropertyChanged(BindableObject bindable, object oldValue, object newValue) =>
            ((RatingView) bindable).Update();

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(FlowDirection))
            {
                // When the effective direction is right to left, ScaleX of -1 mirrors each star
                // image in place.
                var scale = ((IVisualElementController) this).EffectiveFlowDirection == EffectiveFlowDirection.RightToLeft
                    ? -1
                    : 1;
                for (var i = 0; i < StarCount; i++)
                    _images[i].ScaleX = scale;
            }
        }

        private void Update()
        {
            if (Value is null or <= 0)
            {
                for (var i = 0; i < StarCount; i++) _images[i].IsVisible = false;

                return;
            }

            for (var i = 0; i < StarCount; i++)
            {
                _images[i].IsVisible = true;
                // For example, Value 3.6 gives three whole stars, then a half star (3.6 is at
                // least 3.5 but below 4), then one empty star.
                if (Value >= i + 1)
                    _images[i].Source = ImageSource.FromFile(WholeStar);
                else if (Value >= i + 0.5)
                    _images[i].Source = ImageSource.FromFile(HalfStar);
                else
                    _images[i].Source = ImageSource.FromFile(EmptyStar);
            }
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // Apart from the hidden case, the requested size is always MaxWidth by StarSize,
            // whatever the constraints.
            if (Value is null or <= 0) return new SizeRequest(Size.Zero);

            return new SizeRequest(new Size(MaxWidth, StarSize));
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            var xPos = x;
            for (var i = 0; i < StarCount; i++)
            {
                LayoutChildIntoBoundingRegion(
                    _images[i],
                    new Rectangle(xPos, y, StarSize, StarSize));
                // Each star moves the position 12 + 1 = 13 units to the right.
                xPos += StarSize + StarSpacing;
            }
        }
        private const double StarSize = 12;
        private const double StarSpacing = 1;
        /// <summary>
        /// StarCount is a double, so the int loop counters are compared against it as doubles.
        /// </summary>
        private const double StarCount = 5;
        /// <summary>
        /// This works out to 12 * 5 + 1 * 4 = 64.
        /// </summary>
        private const double MaxWidth = StarSize * StarCount + StarSpacing * (StarCount - 1);

        /// <summary>
        /// These names are passed to ImageSource.FromFile, which resolves them as platform image
        /// resources.
        /// </summary>
        private const string WholeStar = "star-active";
        private const string HalfStar = "star-active-half";
        private const string EmptyStar = "star";
        private readonly List<Image> _images = new List<Image>();
    }
}
