using System;
using Javax.Crypto;
using TelmeZo.Models.Braritra;
using Newtonsoft.Json;

namespace NorviVio.Platform.Models
{
    /// <summary>
    /// Wraps a serialized BrariTra account details response as raw key bytes, the same way
    /// SecretAccount wraps an account.
    /// </summary>
    public class SecretBrariTraAccountDetailsResponse : Java.Lang.Object, ISecretKey
    {
        private byte[] bytes;

        public SecretBrariTraAccountDetailsResponse(BrariTraAccountDetailsResponse brariTraAccountDetailsResponse)
        {
            // The bytes are taken once here, so later changes to the response object are not
            // reflected in GetEncoded.
            bytes = System.Text.Encoding.UTF8.GetBytes(brariTraAccountDetailsResponse.Serialize());
        }

        public byte[] GetEncoded()
        {
            return bytes;
        }

        public string Algorithm => "RAW";

        public string Format => "RAW";
    }
}
