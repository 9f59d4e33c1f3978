namespace TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces
{
    /// <summary>
    /// Creates view models, mapping interfaces to the classes registered for them.
    /// </summary>
    public interface IViewModelProvider
    {
        /// <summary>
        /// A new view model of the type, or of the type registered for it.
        /// </summary>
        TViewModel CreateViewModel<TViewModel>() where TViewModel : class;

        void Register<TViewModel, TImplementation>() where TViewModel : class where TImplementation : class, TViewModel;
    }
}
