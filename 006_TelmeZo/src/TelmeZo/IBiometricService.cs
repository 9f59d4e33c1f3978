using System;
using TelmeZo.Enumerations;

namespace TelmeZo
{
    /// <summary>
    /// Biometric checks; callbacks report the outcome as a message string or as a status.
    /// </summary>
    public interface IBiometricService
    {
        ////
        // Summary:
        //     Determines whether the user can authenticate using biometrics.
        //
        // Returns:
        //     Returns TelmeZo.Enumerations.BiometricStatus.Returns BiometricStatus. Returns
        //     success if the user can authenticate, otherwise returns indicates why the user
        //     cannot authenticate.
        BiometricStatus GetBiometricStatus();

        //
        // Summary:
        //     Will request if the user wants to authenticate with biometrics.
        //
        // Parameters:
        //   resultCallback:
        //     A System.Action`1 that will execute if the user enters their credentials.
        void CheckBiometrics(Action<bool, string> resultCallback);

        // Summary:
        //     Will request if the user wants to authenticate with biometrics.
        //
        // Parameters:
        //   resultCallback:
        //     A Action that will execute if the user enters their credentials.
        void CheckBiometrics(Action<bool, AuthenticationStatus> resultCallback);

        //
        // Summary:
        //     Determines the type of biometrics enrolled on the device.
        //
        // Returns:
        //     Returns TelmeZo.Enumerations.AuthenticationType.
        AuthenticationType GetBiometryType();

        //
        // Summary:
        //     Determines whether setting theBiometricType feature is enrolled.
        //
        // Returns:
        //     Returns System.Boolean.Returns true if any type of biometrics is enrolled. Returns
        //     false if nothing is enrolled.
        bool IsEnrolled();
    }
}
