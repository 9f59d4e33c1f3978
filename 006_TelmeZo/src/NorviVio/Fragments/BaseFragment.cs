/*
 * Base class for the app's fragments. It inflates the layout that a subclass names and lets
 * outside code hook into view and animation creation through two optional callbacks. On each
 * resume it shows or hides the start activity's primary navigation frame, and on each pause it
 * sends an analytics stop event. Retain-instance is set from an overridable flag during OnCreate.
 * The remaining properties are plain settings or defaults that other code reads.
 */
using System;
using NorviVio.Activities.Start;
using TelmeZo;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Content;
using Android.Views.InputMethods;
using AndroidX.Fragment.App;

namespace NorviVio.Fragments
{
    public abstract class BaseFragment : Fragment
    {
        /// <summary>
        /// Each subclass supplies the layout id that OnCreateView inflates.
        /// </summary>
        protected abstract int LayoutResource { get; }

        public int AnimationResource { get; set; }

        public int ExitAnimationResource { get; set; }

        public virtual string Title
        {
            get
            {
                return "";
            }
        }

        public virtual string FragmentNameIdentifier
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// A getter-only auto-property with no initialiser, so it is false unless a subclass
        /// overrides it.
        /// </summary>
        public virtual bool ShouldHideNavInTabletPopup { get; }

        public bool IsFullScreen { get; set; }

        public bool HidePrimaryNavigation { get; set; }

        public bool DrawerIndicatorEnabled { get; set; }

        /// <summary>
        /// Read once in OnCreate and copied to RetainInstance; the default of true asks the
        /// platform to keep this instance across configuration changes.
        /// </summary>
        protected virtual bool ShouldRetainInstance
        {
            get
            {
                return true;
            }
        }

        public virtual bool ShouldReattachOnRotate
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Called after the base animation is created, with the same arguments plus that animation
        /// (which may be null) and this fragment; the base animation is still what gets returned,
        /// so the hook can adjust that object but not replace it.
        /// </summary>
        public Action<int, bool, int, Animation, BaseFragment> OnCreateAnimationAction { get; set; }

        /// <summary>
        /// Called after inflation with the new view, before the view is returned to the fragment
        /// manager.
        /// </summary>
        public Action<LayoutInflater, ViewGroup, Bundle, View, BaseFragment> OnCreateViewAction { get; set; }

        public BaseFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public BaseFragment()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RetainInstance = ShouldRetainInstance;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false, so the container only supplies layout parameters and the
            // fragment manager attaches the view itself.
            var view = inflater.Inflate(this.LayoutResource, container, false);

            if (this.OnCreateViewAction != null)
            {
                this.OnCreateViewAction(inflater, container, savedInstanceState, view, this);
            }

            return view;
        }

        public override Animation OnCreateAnimation(int transit, bool enter, int welvalinAnim)
        {
            var animation = base.OnCreateAnimation(transit, enter, welvalinAnim);

            if (this.OnCreateAnimationAction != null)
            {
                this.OnCreateAnimationAction(transit, enter, welvalinAnim, animation, this);
            }

            return animation;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Only a StartPhoneActivity host whose frame exists is changed, and this runs on every
            // resume so each returning fragment applies its own setting.
            if (Activity as StartPhoneActivity is StartPhoneActivity a && a.PrimaryNavFrame != null)
            {
                a.PrimaryNavFrame.Visibility = HidePrimaryNavigation ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            Analytics.SendStopActionEventToMPulse();
        }

        /// <summary>
        /// Hides the keyboard
        /// </summary>
        public virtual void HideKeyboard() 
        {
            try
            {
                // If the fragment is detached, Activity is null and the resulting exception goes
                // to the catch below, where it is logged instead of thrown.
                InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);

                if (imm != null)
                {
                    // Hiding needs the window token of a focused view; with no focused view
                    // nothing is done.
                    if (((Android.App.Activity)Activity)?.CurrentFocus?.WindowToken != null)
                    {
                        imm.HideSoftInputFromWindow(((Android.App.Activity)Activity).CurrentFocus.WindowToken, 0);
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged with the concrete class name, the exception message and the
                // method name.
                IoCContainer.Current.Resolve<IAppCenterLoggingProvider>().TrackEvent(GetType().Name, e.Message, methodName: "HideKeyboard");
            }
        }

        /// <summary>
        /// Empty by default; subclasses override it to react to back presses forwarded by their
        /// host.
        /// </summary>
        public virtual void OnBackPressed() { }

        public virtual void DismissActiveDialogue() { }
    }
}
