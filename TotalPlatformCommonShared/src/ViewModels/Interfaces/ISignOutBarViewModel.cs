using System.Threading.Tasks;

namespace TotalPlatformCommon.Shared.ViewModels.Interfaces
{
    /// <summary>
    /// The bar that greets a signed-in shopper and offers sign-out.
    /// </summary>
    public interface ISignOutBarViewModel : IBaseViewModel
    {
        /// <summary>
        /// The shopper's name as the bar shows it.
        /// </summary>
        string AccountLabelText { get; }

        bool CanSignOut { get; }

        Task SignOutAsync();

        void ShowMyAccount();
    }
}
