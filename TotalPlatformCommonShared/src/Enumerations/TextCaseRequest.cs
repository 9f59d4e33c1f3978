namespace TotalPlatformCommon.Shared.Enumerations
{
    /// <summary>
    /// How a style asks its text to be cased.
    /// </summary>
    public enum TextCaseRequest
    {
        None,
        Upper,
        Title
    }
}
