namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// Checks e-mail addresses typed by the shopper.
    /// </summary>
    public interface IEmailValidationProvider
    {
        bool ValidateEmailAddress(string emailAddress);
    }
}
