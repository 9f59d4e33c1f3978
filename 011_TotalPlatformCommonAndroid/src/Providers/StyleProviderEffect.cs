/*
 * A Xamarin.Forms platform effect that styles the native Android view behind an element, using the
 * style id attached to that element. The style is applied when the effect attaches and again
 * whenever the style-id property changes. Each time, one of three applicators is chosen by the
 * native view's type. Each applicator is resolved from the IoC container on first use and then
 * kept for later calls.
 */
using Android.Widget;
using Android.Views;
using System.ComponentModel;
using Xamarin.Forms.Platform.Android;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Android.Providers.SupportProviders;

namespace TotalPlatformCommon.Android.Providers
{
    /// <summary>
    /// Style provider effect.
    /// </summary>
    [global::Android.Runtime.Preserve(AllMembers = true)]
    public class StyleProviderEffect : PlatformEffect
    {
        IAndroidLabelStyleApplicator _labelStyleApplicator;
        IAndroidButtonStyleApplicator _buttonStyleApplicator;
        IAndroidViewStyleApplicator _viewStyleApplicator;

        /// <summary>
        /// The type checks run from most specific to least: Button derives from TextView, and
        /// TextView from View. Moving the View branch earlier would send buttons and labels to the
        /// generic applicator. Control is used when present, otherwise Container.
        /// </summary>
        void UpdateStyle()
        {
            // Get Style associated with this Element (BindableObject). 
            var styleId = TotalPlatform.GetStyleId(Element);

            // Depending on the Control, apply the style

            // A Button.
            if ((Control ?? Container) is Button button) 
            {
                if (_buttonStyleApplicator == null)
                {
                    _buttonStyleApplicator = IoCContainer.Current.Resolve<IAndroidButtonStyleApplicator>();
                }

                _buttonStyleApplicator.ApplyStyle(button, styleId);
            }

            // A Label.
            else if ((Control ?? Container) is TextView textView)
            {
                if (_labelStyleApplicator == null)
                {
                    _labelStyleApplicator = IoCContainer.Current.Resolve<IAndroidLabelStyleApplicator>();
                }

                _labelStyleApplicator.ApplyStyle(textView, styleId);
            }
            
            else if ((Control ?? Container) is View view)
            {
                if (_viewStyleApplicator == null)
                {
                    _viewStyleApplicator = IoCContainer.Current.Resolve<IAndroidViewStyleApplicator>();
                }

                _viewStyleApplicator.ApplyStyle(view, styleId);
            }
        }

        protected override void OnAttached() 
        {
            UpdateStyle();
        }

        /// <summary>
        /// Nothing is undone on detach, so applied styles stay on the native view.
        /// </summary>
        protected override void OnDetached() { }

        /// <summary>
        /// Changes to any other property are ignored.
        /// </summary>
        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args) 
        {
            // Is the style Id changed, re-apply the style.
            if (args.PropertyName == TotalPlatform.StyleIdProperty.PropertyName)
            {
                UpdateStyle();
            }
        }
    }
}
