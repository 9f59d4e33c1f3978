/*
 * Base fragment for view-model screens that carry a toolbar with a title, a left image button and
 * a right text button. OnCreateView finds the three toolbar views, throws if any is missing, gives
 * the left button the close icon and records the hosting AppCompatActivity in ParentAc. Every
 * public toolbar setter posts its change through ParentAc.RunOnUiThread, so calls made while
 * ParentAc is null do nothing. Taps on either button reach OnClick, which dispatches by view id to
 * virtual handlers; the left one defaults to the activity's back behaviour.
 */
using System;

using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using NorviVio.Platform.Enumerations;
using TelmeZo.ViewModels;
using NGraphics;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers.SupportProviders;

namespace NorviVio.Fragments
{
    public class BaseBrariTraViewModelFragment<T> : BaseViewModelFragment<T>, View.IOnClickListener where T : AppViewModelBase
    {
        public TextView PageTitleTextView;
        private ImageButton CloseImageButton;
        /// <summary>
        /// Reading this property throws, so every derived fragment must override it with its own
        /// layout id.
        /// </summary>
        protected override int LayoutResource => throw new InvalidOperationException("Derived fragments must provide a layout resource.");

        public AppCompatActivity ParentAc { get; set; }

        public TextView RightToolBarTextView { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            PageTitleTextView = view.FindViewById<TextView>(Resource.Id.FragmentTitleTextView);
            CloseImageButton = view.FindViewById<ImageButton>(Resource.Id.CloseImageButton);
            RightToolBarTextView = view.FindViewById<TextView>(Resource.Id.RightToolBarTextView);

            // Failing here makes a layout without the toolbar views an immediate error, because
            // the setters below dereference these fields without null checks.
            if (PageTitleTextView == null || CloseImageButton == null || RightToolBarTextView == null)
            {
                throw new InvalidOperationException("The layout is missing the required toolbar views.");
            }

            // The icon is drawn at 18 by 18 by the SVG provider resolved from the IoC container,
            // and the 'as' cast yields null for any other image type.
            var closeButtonImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("CloseIcon", 18, 18) as BitmapImage;
            CloseImageButton?.SetImageBitmap(closeButtonImage.Bitmap);
            // Registering the fragment as listener sends taps into OnClick and from there to
            // LeftToolBarIcon_Click.
            CloseImageButton?.SetOnClickListener(this);

            ParentAc = Activity as AppCompatActivity;

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // ParentAc is set during view creation and refreshed on resume, so every setter that
            // posts through ParentAc?.RunOnUiThread works once the view exists.
            ParentAc = Activity as AppCompatActivity;
        }

        private void GetResourcesById(View view)
        {
            PageTitleTextView = view.FindViewById<TextView>(Resource.Id.FragmentTitleTextView);
            CloseImageButton = view.FindViewById<ImageButton>(Resource.Id.CloseImageButton);
            RightToolBarTextView = view.FindViewById<TextView>(Resource.Id.RightToolBarTextView);
        }

        /// <summary>
        /// Back and Close only differ in the icon drawn, and both re-register the listener; Hidden
        /// uses Invisible, which keeps the button's space in the toolbar, and unregisters the
        /// listener so hidden taps never reach LeftToolBarIcon_Click.
        /// </summary>
        public void UpdateBack(BackButtonState backButtonState)
        {
            ParentAc?.RunOnUiThread(() =>
            {
                switch (backButtonState)
                {
                    case BackButtonState.Back:
                        var backImageWhite = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("BackIconWhite", 18, 18) as BitmapImage;
                        CloseImageButton.SetImageBitmap(backImageWhite.Bitmap);
                        CloseImageButton.Visibility = ViewStates.Visible;
                        CloseImageButton.SetOnClickListener(this);
                        break;
                    case BackButtonState.Close:
                        var closeButtonImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("CloseIcon", 18, 18) as BitmapImage;
                        CloseImageButton.SetImageBitmap(closeButtonImage.Bitmap);
                        CloseImageButton.Visibility = ViewStates.Visible;
                        CloseImageButton.SetOnClickListener(this);
                        break;
                    case BackButtonState.Hidden:
                        CloseImageButton.Visibility = ViewStates.Invisible;
                        CloseImageButton.SetOnClickListener(null);
                        break;
                }
            });
        }

        public void SetTitleText(string titleText)
        {
            ParentAc?.RunOnUiThread(() =>
            {
                this.PageTitleTextView.Text = titleText;
            });
        }
        /// <summary>
        /// Registering the fragment as listener is what makes taps on the right text reach
        /// RightToolBarText_Click.
        /// </summary>
        public void SetRightButtonAsCloseButton()
        {
            ParentAc?.RunOnUiThread(() =>
            {
                this.RightToolBarTextView.SetOnClickListener(this);
                this.RightToolBarTextView.Visibility = ViewStates.Visible;
                this.RightToolBarTextView.Text = "Close";
            });
        }
        /// <summary>
        /// Unlike SetRightButtonAsCloseButton, this removes the listener, so the text is shown but
        /// taps are not routed to RightToolBarText_Click.
        /// </summary>
        public void SetRightButtonText(string buttonText)
        {
            ParentAc?.RunOnUiThread(() =>
            {
                this.RightToolBarTextView.SetOnClickListener(null);
                this.RightToolBarTextView.Visibility = ViewStates.Visible;
                this.RightToolBarTextView.Text = buttonText;
            });
        }
        /// <summary>
        /// Invisible rather than Gone keeps the toolbar layout from shifting.
        /// </summary>
        public void HideRightToolBarButton()
        {
            ParentAc?.RunOnUiThread(() =>
            {
                this.RightToolBarTextView.SetOnClickListener(null);
                this.RightToolBarTextView.Visibility = ViewStates.Invisible;
            });
        }

        public void OnClick(View v)
        {
            HandleOnClick(v);
        }

        /// <summary>
        /// Ids other than the two toolbar buttons fall through and are ignored; an override can
        /// handle other views that register this fragment as their listener.
        /// </summary>
        protected virtual void HandleOnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.RightToolBarTextView:
                    RightToolBarText_Click();
                    break;
                case Resource.Id.CloseImageButton:
                    LeftToolBarIcon_Click();
                    break;
            }
        }

        /// <summary>
        /// Empty by default; subclasses override it to give the right button an action.
        /// </summary>
        protected virtual void RightToolBarText_Click()
        {

        }

        /// <summary>
        /// Relies on ParentAc having been set in OnCreateView or OnResume.
        /// </summary>
        protected virtual void LeftToolBarIcon_Click()
        {
            this.ParentAc.OnBackPressed();
        }
    }
}
