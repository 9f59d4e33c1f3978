namespace TelmeZo.Enumerations
{
    /// <summary>
    /// How far a customised product can still be edited.
    /// </summary>
    public enum CustomisedItemEditType
    {
        None = 0,     // not customised
        Live = 1,     // is an editable customised product
        NonLive = 2,  // was customised, but no longer editable as customisation hasn't happened recently
        Fitting,
        Measurement,
        Unspecified
    }
}
