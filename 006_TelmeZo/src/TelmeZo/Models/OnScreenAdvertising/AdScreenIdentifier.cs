namespace TelmeZo.Models.OnScreenAdvertising 
{
    /// <summary>
    /// Class used to Identify a screen
    /// </summary>

    public class AdScreenIdentifier

    {
        /// <summary>
        /// Stores the name of the screen. This will be matched to the ID in CMS
        /// If the screen does not have a name, merchant will use ScreenID
        /// </summary>

        public string ScreenName { get; set; }

        /// <summary>
        /// Stores the unique ID of the screen
        /// </summary>

        public string AdUnitID { get; set; }

    }

}
