/*
 * Extension helpers that overlay and remove a loading spinner, add or fade out other views, give
 * views solid rounded backgrounds, and show a full-size error page. Every spinner is built by
 * GetLoadingSpinner with the fixed id welvalin_loading_spinner and a starting alpha. It is added
 * to the target layout and sized through ConstraintSet connections or RelativeLayout rules, then
 * faded to full opacity on the UI thread. The add methods disable either the parent or the covered
 * view. RemoveWelvalinLoadingSpinner finds a spinner by that shared id, fades it out, re-enables
 * the parent and the view the spinner's top is constrained to, then removes and disposes it.
 * Because lookup goes by id, each removal call handles at most one spinner.
 */
using NorviVio.Platform.Controls;
using AndroidX.Fragment.App;
using AndroidX.ConstraintLayout.Widget;
using TotalPlatformCommon.Android.AndroidInterfaceImplementations;
using static Android.Graphics.Paint;
using NorviVio.Platform.Enumerations;
using System.Reflection;
using System.Diagnostics;
using System;
using static Android.Provider.Settings;
using static Android.Widget.RelativeLayout;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Runtime;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using Android.Graphics.Drawables;
using Android.Graphics;
using AndroidX.Core.Content;

namespace NorviVio.Helpers
{
    public static class ViewExtensions
    {
        /// <summary>
        /// Duration in milliseconds shared by every fade-in and fade-out in this class.
        /// </summary>
        private const int fadeInDuration = 300;

        /// <summary>
        /// The spinner starts at the given alpha, default 0. With disableFadeIn set it keeps that
        /// alpha, so the default leaves it fully transparent.
        /// </summary>
        public static void AddWelvalinLoadingSpinnerInCentre(this ViewGroup viewGroup, 
            WelvalinLoadingSpinnerType SpinnerType = WelvalinLoadingSpinnerType.Default, bool hideInitial = false, 
            float alpha = 0f, int backgroundColourId = Resource.Color.welvalin_white, 
            float roundedCorners = 0f, float elevationInDp = 0f, bool disableFadeIn = false)
        {
            var loadingSpinner = GetLoadingSpinner(SpinnerType, viewGroup.Context, false, alpha, backgroundColourId, roundedCorners, elevationInDp);

            // The parent stays disabled until RemoveWelvalinLoadingSpinner re-enables it in its
            // fade-out end action.
            viewGroup.Enabled = false;

            viewGroup.AddView(loadingSpinner);

            // In a ConstraintLayout the spinner is stretched over the whole layout by constraining
            // it to the layout's own edges.
            if (viewGroup is ConstraintLayout constraintLayout)
            {
                constraintLayout.ConstrainViewACentralToViewB(loadingSpinner, constraintLayout);
            }

            // A RelativeLayout hands out RelativeLayout.LayoutParams from AddView, which is what
            // makes this cast work. Other ViewGroup types keep whatever default parameters AddView
            // gave the spinner.
            if (viewGroup is Android.Widget.RelativeLayout)
            {
                var spinnerLayout = loadingSpinner.LayoutParameters as Android.Widget.RelativeLayout.LayoutParams;
                spinnerLayout.AddRule(LayoutRules.CenterInParent);
                spinnerLayout.Height = -1; // MATCH_PARENT
                spinnerLayout.Width = -1; // MATCH_PARENT
                loadingSpinner.LayoutParameters = spinnerLayout;
            }

            if (!disableFadeIn)
            {
                FadeIn(loadingSpinner);
            }
        }

        /// <summary>
        /// Disables the covered view rather than the layout, and stretches the spinner over that
        /// view's bounds. RemoveWelvalinLoadingSpinner later re-enables it through the spinner's
        /// top constraint.
        /// </summary>
        public static void AddWelvalinLoadingSpinnerConstrainToCenterOf(this ConstraintLayout constraintLayout, View view,
            WelvalinLoadingSpinnerType SpinnerType = WelvalinLoadingSpinnerType.Default, bool hideInitial = false, float alpha = 0f,
            int backgroundColourId = Resource.Color.welvalin_white, float roundedCorners = 0f, float elevationInDp = 0f,
            bool disableFadeIn = false)
        {
            view.Enabled = false;
            
            var loadingSpinner = GetLoadingSpinner(SpinnerType, constraintLayout.Context, false, alpha,
                backgroundColourId, roundedCorners, elevationInDp);

            constraintLayout.AddView(loadingSpinner);

            constraintLayout.ConstrainViewACentralToViewB(loadingSpinner, view);

            if (!disableFadeIn)
            {
                FadeIn(loadingSpinner);
            }
        }

        /// <summary>
        /// The caller chooses an anchor view and an anchor side for each spinner edge. This
        /// overload changes no Enabled state, although removal still enables the parent.
        /// </summary>
        public static void AddWelvalinLoadingSpinnerWithCustomConstrains(this ConstraintLayout constraintLayout, 
            View leftView, int startViewConstraintSet, View topView, int topViewConstraintSet, View rightView,
            int endViewConstraintSet, View bottomView, int bottomViewConstraintSet, 
            WelvalinLoadingSpinnerType SpinnerType = WelvalinLoadingSpinnerType.Default, bool hideInitial = false, 
            float alpha = 0f, int backgroundColourId = Resource.Color.welvalin_white,
            float roundedCorners = 0f, float elevationInDp = 0f, bool disableFadeIn = false)
        {
            var loadingSpinner = GetLoadingSpinner(SpinnerType, constraintLayout.Context, false, alpha, 
                backgroundColourId, roundedCorners, elevationInDp);

            constraintLayout.AddView(loadingSpinner);

            ConstraintSet constraintSet = new ConstraintSet();
            constraintSet.Clone(constraintLayout);
            constraintSet.Connect(loadingSpinner.Id, ConstraintSet.Start, leftView.Id, startViewConstraintSet);
            constraintSet.Connect(loadingSpinner.Id, ConstraintSet.Top, topView.Id, topViewConstraintSet);
            constraintSet.Connect(loadingSpinner.Id, ConstraintSet.End, rightView.Id, endViewConstraintSet);
            constraintSet.Connect(loadingSpinner.Id, ConstraintSet.Bottom, bottomView.Id, bottomViewConstraintSet);
            // A size of 0 means "match constraints", so the spinner stretches between the four
            // anchors.
            constraintSet.ConstrainWidth(loadingSpinner.Id, 0);
            constraintSet.ConstrainHeight(loadingSpinner.Id, 0);
            constraintSet.ApplyTo(constraintLayout);

            if (!disableFadeIn)
            {
                FadeIn(loadingSpinner);
            }
        }

        /// <summary>
        /// The text is cleared only when the fade-in finishes. With disableFadeIn set, the text
        /// stays and the spinner keeps its starting alpha.
        /// </summary>
        public static void ReplaceTextWithSpinner(this ConstraintLayout constraintLayout, TextView textView,
            WelvalinLoadingSpinnerType SpinnerType = WelvalinLoadingSpinnerType.Default, bool hideInitial = false, 
            float alpha = 0f, int backgroundColourId = Resource.Color.welvalin_white, float roundedCorners = 0f, 
            float elevationInDp = 0f, bool disableFadeIn = false)
        {
            textView.Enabled = false;

            var loadingSpinner = GetLoadingSpinner(SpinnerType, constraintLayout.Context, false, alpha,
                backgroundColourId, roundedCorners, elevationInDp);

            constraintLayout.AddView(loadingSpinner);

            constraintLayout.ConstrainViewACentralToViewB(loadingSpinner, textView);

            if (!disableFadeIn)
            {
                FadeInWithEndAction(loadingSpinner, new RunnableAction(() => { textView.Text = string.Empty; }));
            }
        }

        public static void RemoveWelvalinLoadingSpinner(this ViewGroup viewGroup)
        {
            // An ObjectDisposedException raised while finding the spinner or scheduling its fade
            // ends the call without rethrowing.
            try
            {
                // Finds the first descendant carrying the id that GetLoadingSpinner assigns to
                // every spinner.
                var Spinner = viewGroup.FindViewById<BaseWelvalinLoadingSpinnerView>(Resource.Id.welvalin_loading_spinner);
                View targetView = null;
                // A spinner that is missing or detached from the window is left alone, so the
                // parent stays disabled.
                if (Spinner != null && Spinner.IsAttachedToWindow)
                {
                    if(viewGroup is ConstraintLayout constraintLayout)
                    {
                        ConstraintSet set = new ConstraintSet();
                        set.Clone(constraintLayout);

                        // The spinner's top-to-top constraint names the view it was centred on or
                        // anchored to, and that view is re-enabled after the fade.
                        var targetID = ((ConstraintLayout.LayoutParams)Spinner.LayoutParameters).TopToTop;
                        targetView = viewGroup.FindViewById<View>(targetID);
                    }
                    

                    ((Android.App.Activity)Spinner?.Context)?.RunOnUiThread(() =>
                    {
                        // The spinner fades to transparent over the shared duration; re-enabling
                        // and removal wait for the animation's end action.
                        Spinner?.Animate().Alpha(0).SetDuration(fadeInDuration).WithEndAction(
                            new RunnableAction(() =>
                        {
                            viewGroup.Enabled = true;
                            if(targetView != null)
                            {
                                targetView.Enabled = true;
                            }
                            // The spinner is removed only after the fade ends, so it remains in
                            // the hierarchy and covers its target for the 300 ms.
                            viewGroup.RemoveView(Spinner);
                            Spinner?.Dispose();
                            Spinner = null;
                        }));
                    });
                }
            }
            catch (ObjectDisposedException)
            {
                var method = new StackTrace().GetFrame(1)?.GetMethod();
                if (method == null) return;
                var callingClass = method.ReflectedType?.Name;
            }
        }

        /// <summary>
        /// The view is stretched over the whole layout. Making it clickable and focusable lets it
        /// take touches meant for the views beneath it.
        /// </summary>
        public static void AddViewWithCenterConstraints(this ConstraintLayout constraintLayout, View view, 
            bool disableFadeIn = false)
        {
            constraintLayout.AddView(view);

            constraintLayout.ConstrainViewACentralToViewB(view, constraintLayout);

            view.Clickable = true;
            view.Focusable = true;

            if(!disableFadeIn)
            {
                FadeIn(view);
            }
        }

        /// <summary>
        /// Fades the view to transparent and removes it from the group when the animation ends; a
        /// null view does nothing.
        /// </summary>
        public static void RemoveViewWithFade(this ViewGroup viewGroup, View view)
        {
            ((Android.App.Activity)view?.Context)?.RunOnUiThread(() =>
            {
                view?.Animate().Alpha(0).SetDuration(fadeInDuration).WithEndAction(
                    new RunnableAction(() =>
                    {
                        viewGroup.RemoveView(view);
                    }));
            });
        }

        /// <summary>
        /// The radius is in pixels and is applied to all four corners of a solid rectangle.
        /// </summary>
        public static void SetRoundedCornerBackground(this View view, float cornerRadius, Android.Graphics.Color color)
        {
            GradientDrawable shape = GenerateGradientDrawable(color);
            shape.SetCornerRadius(cornerRadius);

            view.Background = shape;
        }

        /// <summary>
        /// The array holds eight pixel radii, an x/y pair for each corner starting at top-left and
        /// going clockwise.
        /// </summary>
        public static void SetRoundedCornerBackground(this View view, float[] cornerRadiusArray,
            Android.Graphics.Color color)
        {
            GradientDrawable shape = GenerateGradientDrawable(color);
            shape.SetCornerRadii(cornerRadiusArray);

            view.Background = shape;
        }

        /// <summary>
        /// The error page fills the layout: all four edges connect to the layout's matching edges,
        /// and its size is 0 (match constraints).
        /// </summary>
        public static void ShowErrorPage(this ConstraintLayout view, string orgScreen, string errorReport, string productNumber = null)
        {
            var errorPage = new ErrorPage(view.Context, orgScreen, errorReport, productNumber);

            view.AddView(errorPage);

            ConstraintSet constraintSet = new ConstraintSet();
            constraintSet.Clone(view);
            constraintSet.Connect(errorPage.Id, ConstraintSet.Top, view.Id, ConstraintSet.Top);
            constraintSet.Connect(errorPage.Id, ConstraintSet.Start, view.Id, ConstraintSet.Start);
            constraintSet.Connect(errorPage.Id, ConstraintSet.End, view.Id, ConstraintSet.End);
            constraintSet.Connect(errorPage.Id, ConstraintSet.Bottom, view.Id, ConstraintSet.Bottom);
            constraintSet.ConstrainWidth(errorPage.Id, 0);
            constraintSet.ConstrainHeight(errorPage.Id, 0);
            constraintSet.ApplyTo(view);
        }

        /// <summary>
        /// Builds the solid rectangle that both rounded-background overloads start from.
        /// </summary>
        private static GradientDrawable GenerateGradientDrawable(Android.Graphics.Color color)
        {
            var shape = new GradientDrawable();
            shape.SetShape(ShapeType.Rectangle);
            shape.SetColor(color);

            return shape;
        }

        /// <summary>
        /// White and Grey pick their own spinner subclasses; every other type value, including
        /// Default, gets the standard spinner.
        /// </summary>
        private static BaseWelvalinLoadingSpinnerView GetLoadingSpinner(WelvalinLoadingSpinnerType spinnerType, Context context, 
            bool hideInitial = false, float alpha = 0f, int backgroundColourId = Resource.Color.welvalin_white,
            float roundedCorners = 0f, float elevationInDp = 0f)
        {
            BaseWelvalinLoadingSpinnerView loadingSpinner;

            switch(spinnerType)
            {
                case WelvalinLoadingSpinnerType.White:
                    loadingSpinner = new WelvalinLoadingSpinnerViewWhite(context, hideInitial);
                    break;
                case WelvalinLoadingSpinnerType.Grey:
                    loadingSpinner = new WelvalinLoadingSpinnerViewGrey(context, hideInitial);
                    break;
                default:
                    loadingSpinner = new WelvalinLoadingSpinnerView(context, hideInitial);
                    break;
            }            

            // All spinners share this id, which RemoveWelvalinLoadingSpinner depends on to find
            // one.
            loadingSpinner.Id = Resource.Id.welvalin_loading_spinner;

            loadingSpinner.Alpha = alpha;
            // This plain background is replaced below by a rounded drawable of the same colour
            // when a corner radius is given and a context exists.
            loadingSpinner.SetBackgroundResource(backgroundColourId);

            if(roundedCorners != 0 && context != null)
            {
                GradientDrawable shape = new GradientDrawable();
                // GradientDrawable needs a resolved colour value rather than a resource id.
                var colorValue = ContextCompat.GetColor(context, backgroundColourId);
                shape.SetColor(colorValue);
                shape.SetCornerRadius(roundedCorners);

                loadingSpinner.Background = shape;
            }

            if(elevationInDp != 0)
            {
                var pixelDipConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
                // Elevation is given in dips and converted to pixels before being applied.
                loadingSpinner.Elevation = pixelDipConverter.GetPixelFromDipsFloat(elevationInDp);
            }

            return loadingSpinner;
        }

        /// <summary>
        /// All four edges of viewA connect to the same edges of viewB with the given margin, and
        /// its size is 0 (match constraints), so viewA covers viewB. Cloning first keeps the
        /// layout's other constraints.
        /// </summary>
        private static void ConstrainViewACentralToViewB(this ConstraintLayout constraintLayout, View viewA, View viewB, int margin = 0)
        {
            ConstraintSet constraintSet = new ConstraintSet();
            constraintSet.Clone(constraintLayout);

            constraintSet.ConstrainWidth(viewA.Id, 0);
            constraintSet.ConstrainHeight(viewA.Id, 0);

            constraintSet.Connect(viewA.Id, ConstraintSet.Start, viewB.Id, ConstraintSet.Start, margin);
            constraintSet.Connect(viewA.Id, ConstraintSet.Top, viewB.Id, ConstraintSet.Top, margin);
            constraintSet.Connect(viewA.Id, ConstraintSet.End, viewB.Id, ConstraintSet.End, margin);
            constraintSet.Connect(viewA.Id, ConstraintSet.Bottom, viewB.Id, ConstraintSet.Bottom, margin);
            constraintSet.ApplyTo(constraintLayout);
        }



        /// <summary>
        /// The view's Context must be an Activity for this cast to succeed.
        /// </summary>
        private static void FadeIn(View view)
        {
            ((Android.App.Activity)view.Context).RunOnUiThread(() =>
            {
                view.Animate().Alpha(1).SetDuration(fadeInDuration);
            });
        }

        /// <summary>
        /// The end action runs only after the fade to full opacity completes.
        /// </summary>
        private static void FadeInWithEndAction(View view, RunnableAction runnableAction)
        {
            ((Android.App.Activity)view.Context).RunOnUiThread(() =>
            {
                view.Animate().Alpha(1).SetDuration(fadeInDuration)
                    .WithEndAction(runnableAction);
            });
        }
    }
}
