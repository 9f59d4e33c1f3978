using TelmeZo.Extensions;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders
{
    /// <summary>
    /// Checks e-mail addresses with the app's string helpers.
    /// </summary>
    public class EmailValidationProvider : IEmailValidationProvider
    {
        public bool ValidateEmailAddress(string emailAddress)
        {
            return !string.IsNullOrWhiteSpace(emailAddress) && emailAddress.Trim().IsValidEmail();
        }
    }
}
