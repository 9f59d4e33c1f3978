/*
 * Wraps an account's serialized form, as UTF-8 bytes, in an ISecretKey with RAW algorithm and
 * format. GetEncoded returns that same array, not a copy.
 */
using System;
using Javax.Crypto;
using Newtonsoft.Json;
using TelmeZo.Models;

namespace NorviVio.Platform.Models
{
    public class SecretAccount : Java.Lang.Object, ISecretKey
    {
        private byte[] bytes;

        public SecretAccount(Account account)
        {
            bytes = System.Text.Encoding.UTF8.GetBytes(account.Serialize());
        }

        public byte[] GetEncoded()
        {
            return bytes;
        }

        public string Algorithm => "RAW";

        public string Format => "RAW";
    }
}
