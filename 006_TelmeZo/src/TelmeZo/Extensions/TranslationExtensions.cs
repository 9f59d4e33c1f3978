namespace TelmeZo.Extensions
{
    public static class TranslationExtensions
    {
        /// <summary>
        /// The text in the selected language (see StringExtensions.Translate).
        /// </summary>
        public static string Translate(this string text)
        {
            return StringExtensions.Translate(text);
        }
    }
}
