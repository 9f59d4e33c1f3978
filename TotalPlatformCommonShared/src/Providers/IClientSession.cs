using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using TelmeZo.Configuration;
using TelmeZo.Models.International;
using TelmeZo.Models;
using TotalPlatformCommon.Shared.Configuration;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// The shopper's session: the country and language, the back end session and bag, the
    /// application cookies (sign-in state), the application and content configuration with the
    /// features they switch on, and the translations of the selected language.
    /// </summary>
    public interface IClientSession : INotifyPropertyChanged
    {
        Country Country { get; set; }

        ApplicationConfiguration AppConfig { get; set; }

        ContentConfiguration ContentConfig { get; set; }

        Session CurrentSession { get; set; }

        ApplicationCookies AppCookies { get; }

        IAppSettingsProvider ApplicationSettingsProvider { get; }

        IList<TranslatableString> Translations { get; }

        bool IsLoggedIn { get; }

        bool IsSoftLoggedIn { get; }

        bool IsAnonymous { get; }

        bool IsConnected { get; }

        bool IsPinEnabled { get; set; }

        bool PinAuthenticated { get; set; }

        bool NewUserJourney { get; set; }

        bool IsReturningVisitor { get; }

        string GUID { get; }

        string NotificationEmailAddress { get; }

        string CMSWebViewBaseResourceURL { get; }

        bool FeatureIncluded(string featureName);

        bool FeatureIncluded(ClientFeatures feature);

        bool FeatureEnabled(string featureName);

        Task UpdateApplicationCookies(bool echoIdentity = true, bool useGeolocator = true, bool serializeFirst = true);

        Task LoadTranslations();

        string GetManualAudienceSegmentIdentifierHomepageCmsPersonalisation();
    }
}
