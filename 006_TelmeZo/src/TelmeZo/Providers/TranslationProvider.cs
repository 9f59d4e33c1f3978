/*
 * Translates text by finding the entry in the session's translation list whose default text
 * matches and returning its string for the selected language code. Text is returned unchanged when
 * no language is selected, when the language is "en-gb", or when no non-empty translation is
 * found.
 */
using System;
using System.Linq;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.Providers
{
    public class TranslationProvider : ITranslationProvider
    {
        private readonly IClientSession clientSession;

        public TranslationProvider()
        {
            clientSession = IoCContainer.Current.Resolve<IClientSession>();
        }

        public string Translate(string text)
        {
            if (clientSession.Country?.SelectedLanguage.LanguageCode != null && clientSession.Country?.SelectedLanguage.LanguageCode != "en-gb")
            {
                var returnText = string.Empty;

                // LoadTranslations is started without being awaited, so this call goes on with
                // whatever Translations holds at this moment.
                if (clientSession.Translations == null)
                    clientSession.LoadTranslations().ConfigureAwait(false);

                // The comparison lowercases both sides but trims only the input. A failed
                // TryGetValue sets returnText to null.
                clientSession.Translations?
                    .FirstOrDefault(t => t.DefaultText?.ToLower() == text?.ToLower().Trim())
                    ?.Languages?.TryGetValue(clientSession?.Country?.SelectedLanguage.LanguageCode, out returnText);

                // An empty or null result falls back to the original text.
                if (!returnText.IsNullOrEmpty())
                {
                    return returnText;
                }
            }

            return text;
        }

    }
}
