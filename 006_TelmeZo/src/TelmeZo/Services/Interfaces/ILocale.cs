/*
 * Read-only country and language names, each with its code.
 */
namespace TelmeZo.Services.Interfaces
{
    public interface ILocale
    {
        string Country { get; }
        string CountryCode { get; }
        string Language { get; }
        string LanguageCode { get; }
    }
}
