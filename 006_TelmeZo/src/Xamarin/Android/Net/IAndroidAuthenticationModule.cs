/*
 * Contract for modules that build an Authorization for a Java HttpURLConnection request, either
 * from a server challenge or before any challenge arrives.
 */
using System.Net;
using Java.Net;

namespace Xamarin.Android.Net
{
    /// <summary>
    /// Auth module for Java HttpURLConnection requests.
    /// </summary>
    public interface IAndroidAuthenticationModule
    {
        AuthenticationScheme Scheme { get; }

        string AuthenticationType { get; }

        bool CanPreAuthenticate { get; }

        /// <summary>
        /// Builds the Authorization in reply to the given challenge string.
        /// </summary>
        System.Net.Authorization Authenticate(string challenge, HttpURLConnection request, ICredentials credentials);
        
        System.Net.Authorization PreAuthenticate(HttpURLConnection request, ICredentials credentials);
    }
}
