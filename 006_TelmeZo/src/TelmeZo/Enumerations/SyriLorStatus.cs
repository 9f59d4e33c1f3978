namespace TelmeZo.Enumerations
{
    public enum SyriLorStatus
    {
        /// <summary>
        /// The default value of SyriLorStatus is QueuePassed, so an unset status reads as passed.
        /// </summary>
        QueuePassed,

        QueueViewWillOpen,

        QueueUserExited,

        SyriLorUnavailable,

        QueueDisabled
    }
}
