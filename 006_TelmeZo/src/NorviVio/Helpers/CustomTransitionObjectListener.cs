using AndroidX.Transitions;

namespace NorviVio.Helpers
{
    /// <summary>
    /// For future use. 
    /// Used to set/unset an element to protect the UI and potential crash from the standard HACK to fix the multiple click issue with the Bag plugin. 
    /// </summary>
    public class CustomTransitionObjectListener : TransitionListenerAdapter
    {
        /// <summary>
        /// True from the start of a transition until it ends; a cancel does not reset it.
        /// </summary>
        public bool IsTransitioning { get; private set; }

        public override void OnTransitionStart(Transition transition)
        {
            this.IsTransitioning = true;
            base.OnTransitionStart(transition);
        }

        public override void OnTransitionEnd(Transition transition)
        {
            base.OnTransitionEnd(transition);
            this.IsTransitioning = false;
        }

        public override void OnTransitionCancel(Transition transition)
        {
            base.OnTransitionCancel(transition);
        }
    }
}
