/*
 * Declares device storage for sign-in state: PIN, card and BrariTra flags, username and password
 * pairs saved and read with or without an identifier, PIN reset, sign-out, and async save and load
 * of the preferred country and a GUID.
 */
using System.Threading.Tasks;
using System;
using TelmeZo.Models.International;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders
{
    /// <summary>
    /// Keeps the shopper's credentials, PIN, preferred country and visitor GUID on the device.
    /// </summary>
    public interface IKeychainProvider
    {
        bool PinEnabled { get; set; }

        bool CardEnabled { get; set; }

        bool BrariTraUserSignedIn { get; set; }

        bool BrariTraTooltipShown { get; set; }

        Boolean ClearKeychain(Boolean isBrariTra = false);

        Tuple<String, String> GetUsernamePasswordFromKeychain();

        Tuple<String, String> GetUsernamePasswordFromKeychain(string genericIdentifier);

        Boolean ResetPin(string newPIN);

        Boolean SaveToKeychain(string username, string password);

        Boolean SaveToKeychain(string pinId, string username, string password);

        /// <summary>
        /// Asynchronous, unlike ClearKeychain; both take the BrariTra flag, which defaults to
        /// false.
        /// </summary>
        Task HardSignOut(bool isBrariTra = false);

        Task<bool> SaveUserPreferredCountry(Country country);

        Task<Country> GetUserPreferredCountry();

        Task<bool> SaveGUID(string GUID);

        Task<string> GetGUID();
    }
}
