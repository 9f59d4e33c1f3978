namespace TelmeZo.ViewModels
{
    //Interface for onBoardingView
    public interface IOnBoardView
    {
        /// <summary>
        /// The name is lowercase, and implementers must match it exactly.
        /// </summary>
        void didClose();
    }
}
