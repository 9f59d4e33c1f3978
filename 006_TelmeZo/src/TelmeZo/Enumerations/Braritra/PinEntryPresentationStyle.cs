namespace TelmeZo.Enumerations.Braritra
{
    /// <summary>
    /// Enumeration for the presentation of the pin entry view.
    /// </summary>
    public enum PinEntryPresentationStyle
    {
        /// <summary>
        /// The view is being presented to sign in to an existing account.
        /// </summary>
        SignIn,

        /// <summary>
        /// The view is being presented to create a new account.
        /// </summary>
        CreateNew,

        /// <summary>
        /// The view is being presented to update existing account details with a new pin.
        /// </summary>
        Update
    }
}
