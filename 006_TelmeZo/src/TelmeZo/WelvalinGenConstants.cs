namespace TelmeZo
{
    public static class WelvalinGenConstants
    {
        /// <summary>
        /// What analytics get for a value that is missing.
        /// </summary>
        public const string BlankValue = "Blank";
    }
}
