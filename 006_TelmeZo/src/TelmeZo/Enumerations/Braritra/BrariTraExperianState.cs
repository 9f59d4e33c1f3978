namespace TelmeZo.Enumerations.Braritra
{
    public enum BrariTraExperianState
    {
        /// <summary>
        /// The default value of BrariTraExperianState is Congratulations.
        /// </summary>
        Congratulations,
        AlmostThere
    }
}
