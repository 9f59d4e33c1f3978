using System.Windows.Input;

namespace TotalPlatformCommon.Shared.ViewModels.Interfaces
{
    /// <summary>
    /// The home page footer with the customer services number.
    /// </summary>
    public interface IHomeFooterViewModel : IBaseViewModel
    {
        string PhoneNumber { get; }

        string SupportText { get; }

        string CallChargeText { get; }

        ICommand OpenDialerCommand { get; }
    }
}
