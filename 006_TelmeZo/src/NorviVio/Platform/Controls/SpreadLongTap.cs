/*
 * A fan-out popup menu of four image buttons: a close button stays at one corner of a square area
 * while the details, share and favourites buttons slide out to the other three corners, with white
 * lines drawn from the close button to each. Construction inflates the layout into this view. Play
 * must then be called before the view is drawn, since it picks up the four children, wires their
 * clicks to OnPopupButtonClicked, loads the button images and starts the animations. OnDraw keeps
 * requesting redraws until the six animators have ended, so the lines follow the moving buttons.
 */
using System;
using System.Drawing;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide.Load.Resource.Drawable;
using Com.Bumptech.Glide.Request;
using Com.Bumptech.Glide.Request.Target;
using NGraphics;
using TelmeZo.Enumerations;
using TelmeZo.Helpers;
using TelmeZo.Models;

namespace NorviVio.Platform.Controls
{
    public class SpreadLongTap : RelativeLayout
    {
        /// <summary>
        /// Set by the first Play so that children, click handlers and images are set up once per
        /// instance; handlers wired a second time would raise the event more than once per click.
        /// </summary>
        private bool _viewsInitialised;
        private Paint _linePaint;
        private const long _animationDurationMs = 300L;
        /// <summary>
        /// Counts finished animators. Play starts six (X and Y for each of three buttons) and
        /// resets this to 0, and OnDraw stops invalidating itself once the count reaches 6.
        /// </summary>
        private int _animationEndCount;
        private ResizableFFImageView _buttonFavourites;
        public ResizableFFImageView _buttonDetails;
        private ResizableFFImageView _buttonShare;
        private ResizableFFImageView _buttonClose;
        /// <summary>
        /// Static, so shared by every instance; each instance's first Play loads these again and
        /// replaces the shared values.
        /// </summary>
        private static IImage _buttonImageNotInFavourites;
        private static IImage _buttonImageInFavourites;
        private static IImage _buttonImageDetails;
        private static IImage _buttonImageShare;
        private static IImage _buttonImageClose;

        public Shot Shot;
        public bool ItemInFavourites;
        public int originalTapX { get; set; }
        public int originalTapY { get; set; }
        public PopupWindow DetailsPopUp { get; set; }
        public event PopupButtonClicked OnPopupButtonClicked;
        public Direction OpenDirection = Direction.RightUp;

        public enum Direction
        {
            LeftUp = 0,
            LeftDown = 1,
            RightUp = 2,
            RightDown = 3
        }

        /// <summary>
        /// Raised with the kind of button clicked; this control does not close or otherwise act on
        /// the click itself.
        /// </summary>
        public delegate void PopupButtonClicked(PopupButtonClickType popupButtonClickType);

        protected SpreadLongTap(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public SpreadLongTap(Context context) : base(context)
        {
            initView(context);
        }

        public SpreadLongTap(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            initView(context);
        }

        public SpreadLongTap(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            initView(context);
        }

        private void initView(Context context)
        {
            // ViewGroups skip OnDraw by default; without this call the connecting lines would
            // never be drawn.
            SetWillNotDraw(false);

            DetailsPopUp = new PopupWindow();

            // Inflates with this view as the parent, so the layout's views become the direct
            // children that Play reads by index.
            LayoutInflater.From(context).Inflate(Resource.Layout.SpreadLongTap, this);
        }

        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // The paint is created on first draw; the 4 dp stroke becomes pixels through the
            // display density, for example 8 px at density 2.
            if (_linePaint == null)
            {
                _linePaint = new Paint();

                _linePaint.Color = Android.Graphics.Color.White;
                _linePaint.StrokeWidth = TypedValue.ApplyDimension(ComplexUnitType.Dip, 4, Resources.DisplayMetrics);
            }

            // Centres come from each button's current position plus half its size, so each redraw
            // during the animation follows the buttons. These reads need the fields that Play
            // assigns.
            float closeButtonCentreX = _buttonClose.GetX() + (_buttonClose.Width / 2);
            float closeButtonCentreY = _buttonClose.GetY() + (_buttonClose.Height / 2);
            float shareButtonCentreX = _buttonShare.GetX() + (_buttonShare.Width / 2);
            float shareButtonCentreY = _buttonShare.GetY() + (_buttonShare.Height / 2);
            float favouritesButtonCentreX = _buttonFavourites.GetX() + (_buttonFavourites.Width / 2);
            float favouritesButtonCentreY = _buttonFavourites.GetY() + (_buttonFavourites.Height / 2);
            float detailsButtonCentreX = _buttonDetails.GetX() + (_buttonDetails.Width / 2);
            float detailsButtonCentreY = _buttonDetails.GetY() + (_buttonDetails.Height / 2);

            //Draw lines between close and 'orbitor' buttons
            canvas.DrawLine(closeButtonCentreX, closeButtonCentreY, shareButtonCentreX, shareButtonCentreY, _linePaint);
            canvas.DrawLine(closeButtonCentreX, closeButtonCentreY, favouritesButtonCentreX, favouritesButtonCentreY, _linePaint);
            canvas.DrawLine(closeButtonCentreX, closeButtonCentreY, detailsButtonCentreX, detailsButtonCentreY, _linePaint);

            // Invalidating from inside OnDraw schedules another frame, which repeats until all six
            // animators have reported their end.
            if (_animationEndCount < 6)
                this.Invalidate();
        }

        public void Play(Direction directon, Shot shot)
        {
            Shot = shot;
            OpenDirection = directon;

            if (!_viewsInitialised)
            {
                // The casts require the first four children to be image views of this type; by
                // position they become details, share, favourites and close. Any other type at
                // these positions throws here.
                _buttonDetails = (ResizableFFImageView) GetChildAt(0);
                _buttonShare = (ResizableFFImageView) GetChildAt(1);
                _buttonFavourites = (ResizableFFImageView) GetChildAt(2);
                _buttonClose = (ResizableFFImageView) GetChildAt(3);

                _buttonDetails.Click += (s, e) =>
                {
                    OnPopupButtonClicked?.Invoke(PopupButtonClickType.Details);
                };

                _buttonShare.Click += (s, e) =>
                {
                    OnPopupButtonClicked?.Invoke(PopupButtonClickType.Share);
                };

                _buttonFavourites.Click += (s, e) =>
                {
                    OnPopupButtonClicked?.Invoke(PopupButtonClickType.Favourites);
                };

                _buttonClose.Click += (s, e) =>
                {
                    OnPopupButtonClicked?.Invoke(PopupButtonClickType.Close);
                };

                // Images are 80 dp, the same as buttonHeight below. The favourites bitmap is not
                // set here; UpdateFavouritesButtonImage sets it from ItemInFavourites right after.
                _buttonImageNotInFavourites = ResourceHelper.GetSvgImage("FavouritesPopup", size: 80, unitType: UnitType.Dip);
                _buttonImageInFavourites = ResourceHelper.GetSvgImage("FavouritesActivePopup", size: 80, unitType: UnitType.Dip);
                _buttonImageDetails = ResourceHelper.GetSvgImage("DetailsPopup", size: 80, unitType: UnitType.Dip);
                _buttonImageShare = ResourceHelper.GetSvgImage("SharePopup", size: 80, unitType: UnitType.Dip);
                _buttonImageClose = ResourceHelper.GetSvgImage("ClosePopup", size: 80, unitType: UnitType.Dip);
                
                _buttonDetails.SetImageBitmap(((BitmapImage)_buttonImageDetails).Bitmap);
                _buttonShare.SetImageBitmap(((BitmapImage)_buttonImageShare).Bitmap);
                _buttonClose.SetImageBitmap(((BitmapImage)_buttonImageClose).Bitmap);
                

                _viewsInitialised = true;
            }

            UpdateFavouritesButtonImage();

            //Base menu dimensions on screen density
            int popupHeight = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 200, Resources.DisplayMetrics);
            int buttonHeight = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 80, Resources.DisplayMetrics);

            //Set initial X/Y (essentially the open/closed positions)
            System.Drawing.Point favouritesButtonStartPoint = new System.Drawing.Point();
            System.Drawing.Point buttonDetailsStartPoint = new System.Drawing.Point();
            System.Drawing.Point buttonShareStartPoint = new System.Drawing.Point();

            // Left directions put the close corner at X = d and send details and share to X = 0,
            // keeping favourites in that column; right directions mirror this.
            if (OpenDirection == Direction.LeftDown || OpenDirection == Direction.LeftUp)
            {
                _buttonFavourites.SetX(popupHeight - buttonHeight);
                _buttonDetails.SetX(popupHeight - buttonHeight);
                _buttonShare.SetX(popupHeight - buttonHeight);
                _buttonClose.SetX(popupHeight - buttonHeight);

                favouritesButtonStartPoint.X = popupHeight - buttonHeight;
                buttonDetailsStartPoint.X = 0;
                buttonShareStartPoint.X = 0;
            }
            else
            {
                _buttonFavourites.SetX(0);
                _buttonDetails.SetX(0);
                _buttonShare.SetX(0);
                _buttonClose.SetX(0);

                favouritesButtonStartPoint.X = 0;
                buttonDetailsStartPoint.X = popupHeight - buttonHeight;
                buttonShareStartPoint.X = popupHeight - buttonHeight;
            }

            // Up directions put the close corner at Y = d and send favourites and share to Y = 0,
            // keeping details in that row; down directions mirror this. For RightUp the close
            // button sits at (0, d), favourites goes to (0, 0), details to (d, d) and share to (d,
            // 0).
            if (OpenDirection == Direction.LeftUp || OpenDirection == Direction.RightUp)
            {
                _buttonFavourites.SetY(popupHeight - buttonHeight);
                _buttonDetails.SetY(popupHeight - buttonHeight);
                _buttonShare.SetY(popupHeight - buttonHeight);
                _buttonClose.SetY(popupHeight - buttonHeight);

                favouritesButtonStartPoint.Y = 0;
                buttonDetailsStartPoint.Y = popupHeight - buttonHeight;
                buttonShareStartPoint.Y = 0;
            }
            else
            {
                _buttonFavourites.SetY(0);
                _buttonDetails.SetY(0);
                _buttonShare.SetY(0);
                _buttonClose.SetY(0);

                favouritesButtonStartPoint.Y = popupHeight - buttonHeight;
                buttonDetailsStartPoint.Y = 0;
                buttonShareStartPoint.Y = popupHeight - buttonHeight;
            }

            //Animate X/Y to their opening position
            int favouritesAnimationDelay = 0;
            long favouritesStartDelayMs = 50L;
            long detailsButtonStartDelayMs = 100L;

            ObjectAnimator favouritesAnimationX = ObjectAnimator.OfFloat(_buttonFavourites, "X", favouritesButtonStartPoint.X);
            favouritesAnimationX.SetDuration(_animationDurationMs);
            favouritesAnimationX.AnimationEnd += animationEnd;
            favouritesAnimationX.StartDelay = detailsButtonStartDelayMs;
            favouritesAnimationX.Start();

            ObjectAnimator favouritesAnimationY = ObjectAnimator.OfFloat(_buttonFavourites, "Y", favouritesButtonStartPoint.Y);
            favouritesAnimationY.SetDuration(_animationDurationMs);
            favouritesAnimationY.AnimationEnd += animationEnd;
            favouritesAnimationY.StartDelay = detailsButtonStartDelayMs;
            favouritesAnimationY.Start();

            ObjectAnimator detailsAnimationX = ObjectAnimator.OfFloat(_buttonDetails, "X", buttonDetailsStartPoint.X);
            detailsAnimationX.SetDuration(_animationDurationMs);
            detailsAnimationX.AnimationEnd += animationEnd;
            detailsAnimationX.StartDelay = favouritesAnimationDelay;
            detailsAnimationX.Start();

            ObjectAnimator detailsAnimationY = ObjectAnimator.OfFloat(_buttonDetails, "Y", buttonDetailsStartPoint.Y);
            detailsAnimationY.SetDuration(_animationDurationMs);
            detailsAnimationY.AnimationEnd += animationEnd;
            detailsAnimationY.StartDelay = favouritesAnimationDelay;
            detailsAnimationY.Start();

            ObjectAnimator shareAnimationX = ObjectAnimator.OfFloat(_buttonShare, "X", buttonShareStartPoint.X);
            shareAnimationX.SetDuration(_animationDurationMs);
            shareAnimationX.AnimationEnd += animationEnd;
            shareAnimationX.StartDelay = favouritesStartDelayMs;
            shareAnimationX.Start();

            ObjectAnimator shareAnimationY = ObjectAnimator.OfFloat(_buttonShare, "Y", buttonShareStartPoint.Y);
            shareAnimationY.SetDuration(_animationDurationMs);
            shareAnimationY.AnimationEnd += animationEnd;
            shareAnimationY.StartDelay = favouritesStartDelayMs;
            shareAnimationY.Start();
            

            //For detecting animations completed
            _animationEndCount = 0;
            this.Invalidate();
        }

        /// <summary>
        /// Each end bumps the count and requests a redraw, so the final button positions still get
        /// their lines drawn after OnDraw stops invalidating itself.
        /// </summary>
        private void animationEnd(object sender, EventArgs e)
        {
            _animationEndCount++;
            this.Invalidate();
        }

        /// <summary>
        /// Needs the images and favourites button set up by Play. Callers change ItemInFavourites
        /// and then call this to swap the bitmap without replaying the animation.
        /// </summary>
        public void UpdateFavouritesButtonImage()
        {
            if (ItemInFavourites)
            {
                _buttonFavourites.SetImageBitmap(((BitmapImage)_buttonImageInFavourites).Bitmap);
            }
            else
            {
                _buttonFavourites.SetImageBitmap(((BitmapImage)_buttonImageNotInFavourites).Bitmap);
            }
            
        }
    }
}
