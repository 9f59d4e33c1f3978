/*
 * Holds login credentials and turns them into one text of three percent-escaped key=value pairs
 * joined by '&'. Deserialize parses that text back into a new Account.
 */
using System;
using System.Linq;
using System.Text;

namespace TelmeZo.Models
{
    public class Account
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Pin { get; set; }

        public Account() { }

        /// <summary>
        /// Username and Password must be non-null, because Uri.EscapeDataString throws on null;
        /// only Pin is defaulted to empty first. Escaping turns any '&amp;' or '=' inside a value
        /// into %26 or %3D, so the separators stay unambiguous.
        /// </summary>
        public string Serialize()
        {
            if (string.IsNullOrEmpty(Pin)) { Pin = string.Empty; }

            StringBuilder serializedString = new StringBuilder();

            serializedString.Append("__username__=");
            serializedString.Append(Uri.EscapeDataString(Username));
            serializedString.Append("&");
            serializedString.Append("__password__=");
            serializedString.Append(Uri.EscapeDataString(Password));
            serializedString.Append("&");
            serializedString.Append("__pin__=");
            serializedString.Append(Uri.EscapeDataString(Pin));

            return serializedString.ToString();
        }

        public static Account Deserialize(string serializedString)
        {
            var deserializedAccount = new Account();

            var keyValuePars = serializedString.Split('&');
            foreach (var keyValuePar in keyValuePars)
            {
                // Since values were escaped, each pair has at most one raw '='. For example
                // "__username__=a%26b&__pin__=" gives Username "a&b" and Pin "", and leaves
                // Password null. Unknown keys are skipped.
                var tokens = keyValuePar.Split('=');
                var key = Uri.UnescapeDataString(tokens[0]);
                var value = tokens.Length > 1 ? Uri.UnescapeDataString(tokens[1]) : "";

                switch (key)
                {
                    case "__username__": deserializedAccount.Username = value; break;
                    case "__password__": deserializedAccount.Password = value; break;
                    case "__pin__": deserializedAccount.Pin = value; break;
                }
            }

            return deserializedAccount;
        }
    }
}
