namespace TelmeZo.Enumerations
{
    public enum PageState
    {
        /// <summary>
        /// The default value of PageState is Available, not Loading.
        /// </summary>
        Available,
        NotAvailable,
        Loading,
        /// <summary>
        /// This will show a total page for the landing.
        /// </summary>
        Landing
    }
}
