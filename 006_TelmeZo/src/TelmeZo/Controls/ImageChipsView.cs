/*
 * A Xamarin.Forms layout that draws a pill-shaped chip holding up to four circular thumbnails,
 * taken from a list of image source strings, with a "+ n" label when the list is longer. The
 * constructor creates every child once: the background box first, so that it draws behind the
 * rest, then the label, then four hidden images. Setting Images calls Update, which reassigns
 * image sources, visibility and label text. OnMeasure and LayoutChildren size and place the
 * children using the fixed constants at the bottom of the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using Rectangle = Xamarin.Forms.Rectangle;

namespace TelmeZo.Controls
{
    public class ImageChipsView : Layout<View>
    {
        public static readonly BindableProperty ImagesProperty =
            BindableProperty.Create(nameof(Images), typeof(IList<string>), typeof(ImageChipsView), null,
                propertyChanged: ImagesPropertyChanged);

        public ImageChipsView()
        {
            // A corner radius of 10 on a chip that is 20 high rounds both ends into semicircles.
            _backgroundBox = new BoxView
            {
                CornerRadius = ChipImageSize,
            };
            _backgroundBox.SetDynamicResource(BackgroundColorProperty, "ChipBackgroundColor");
            Children.Add(_backgroundBox);
            _overflowLabel = new Label { VerticalOptions = new LayoutOptions(LayoutAlignment.Center, false), };
            _overflowLabel.SetDynamicResource(StyleProperty, "ChipLabel");
            Children.Add(_overflowLabel);
            // An ellipse of radius 5 centred in a 10 by 10 image clips it to a circle.
            const double halfChipImageSize = ChipImageSize / 2;
            for (var i = 0; i < MaxImageCount; i++)
            {
                var image = new Image
                {
                    IsVisible = false,
                    WidthRequest = ChipImageSize,
                    HeightRequest = ChipImageSize,
                    Aspect = Aspect.AspectFill,
                    Clip = new EllipseGeometry
                    {
                        Center = new Point(halfChipImageSize, halfChipImageSize),
                        RadiusX = halfChipImageSize,
                        RadiusY = halfChipImageSize,
                    },
                };
                _images.Add(image);
                Children.Add(image);
            }
        }

        public IList<string> Images
        {
            get => (IList<string>) GetValue(ImagesProperty);
            set => SetValue(ImagesProperty, value);
        }

        private static void ImagesPropertyChanged(BindableObject bindable, object oldValue, object newValue) =>
            ((ImageChipsView) bindable).Update();

        private void Update()
        {
            // Sources and label text are cleared before the empty check, so an empty or null list
            // shows no old thumbnails or count.
            for (var i = 0; i < MaxImageCount; i++) _images[i].Source = null;
            _overflowLabel.Text = "";
            if (Images == null || !Images.Any()) return;
            for (var i = 0; i < MaxImageCount; i++)
            {
                _images[i].IsVisible = i < Images.Count;
                // ImageSourceConverter turns each string into a URI or file image source.
                if (i < Images.Count) _images[i].Source = (ImageSource) _imageSourceConverter.ConvertFromInvariantString(Images[i]);
            }

            // For example, six images show four thumbnails and the label "+ 2".
            if (Images.Count > MaxImageCount) _overflowLabel.Text = $"+ {Images.Count - MaxImageCount}";
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            if (Images == null || !Images.Any()) return new SizeRequest(Size.Zero);

            var imageCount = Math.Min(MaxImageCount, Images.Count);
            // The leading ChipImageSize covers the 5 units of padding on each side. For example,
            // four images give 10 + 40 + 3 * 4 = 62, or 87 with the overflow label.
            var width = ChipImageSize + imageCount * ChipImageSize + (imageCount - 1) * ChipImageSpacing;
            if (Images.Count > MaxImageCount) width += OverflowLabelWidth;

            return new SizeRequest(new Size(width, ChipHeight));
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            // The background box fills the whole area allotted to the layout.
            LayoutChildIntoBoundingRegion(_backgroundBox, new Rectangle(x, y, width, height));
            // A null Images places no images.
            var imageCount = Math.Min(MaxImageCount, Images?.Count ?? 0);
            // Images start 5 units in from the left and move 14 units apart (10 for the image plus
            // 4 for spacing).
            var xPos = x + ChipPadding;
            const double offset = ChipImageSize + ChipImageSpacing;
            for (var i = 0; i < imageCount; i++)
            {
                LayoutChildIntoBoundingRegion(_images[i], new Rectangle(xPos, y + ChipPadding, ChipImageSize, ChipImageSize));
                xPos += offset;
            }

            // The label starts just after the last placed image and is centred vertically by its
            // VerticalOptions.
            LayoutChildIntoBoundingRegion(_overflowLabel, new Rectangle(xPos, y, width, height));
        }

        /// <summary>
        /// A height of 20 fits a 10-unit image with 5 units of padding above and below.
        /// </summary>
        private const double ChipHeight = 20;
        private const double ChipPadding = 5;
        private const double ChipImageSize = 10;
        private const double ChipImageSpacing = 4;
        private const double OverflowLabelWidth = 25;
        private const int MaxImageCount = 4;
        private readonly BoxView _backgroundBox;
        private readonly Label _overflowLabel;
        private readonly List<Image> _images = new List<Image>(MaxImageCount);
        private readonly ImageSourceConverter _imageSourceConverter = new ImageSourceConverter();
    }
}
