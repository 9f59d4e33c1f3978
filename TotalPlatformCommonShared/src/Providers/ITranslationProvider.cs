namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// Translates a text into the language of the session.
    /// </summary>
    public interface ITranslationProvider
    {
        string Translate(string text);
    }
}
