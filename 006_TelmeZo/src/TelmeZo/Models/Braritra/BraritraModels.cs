/*
 * Holds the account details for a card or credit account, plus the outcome of an identity check.
 * The account response can be marked as failed through IRequestErrorTracker. It is turned to and
 * from JSON with Newtonsoft, and it formats credit and the holder's name for display.
 */
using TelmeZo.Enumerations.Braritra;
using System;
using TotalPlatformCommon.Shared.Services.Interfaces;
using TelmeZo.Services.Interfaces;
using Newtonsoft.Json;

namespace TelmeZo.Models.Braritra
{
    public class BrariTraAccountDetailsResponse: IRequestErrorTracker
    {
        private string startDate;
        private string expiryDate;
        private string cardNumber;

        public bool IsFailedResponse { get; set; }
        public string QRString { get; set; }
        public decimal AvailableCredit { get; set; }
        public string FullName { get; set; }

        /// <summary>
        /// StartDate, ExpiryDate and CardNumber give an empty string in place of a null backing
        /// value, so these three getters never return null.
        /// </summary>
        public string StartDate
        {
            get => string.IsNullOrEmpty(startDate) ? string.Empty : startDate;
            set => startDate = value;
        }

        public string ExpiryDate
        {
            get => string.IsNullOrEmpty(expiryDate) ? string.Empty : expiryDate;
            set => expiryDate = value;
        }

        public string AccountNumber { get; set; }
        public bool AccountCreditEnabled { get; set; }
        public int IssueNumber { get; set; }
        public bool IsDirectoryCard { get; set; }

        public string CardNumber
        {
            get => string.IsNullOrEmpty(cardNumber) ? string.Empty : cardNumber;
            set => cardNumber = value;
        }

        /// <summary>
        /// The "n" format adds group separators and two decimals under the current culture. For
        /// example, 1234.5 becomes "£ 1,234.50" under an English culture. The pound sign is fixed
        /// whatever the culture.
        /// </summary>
        public string GetAvaiableCreditString()
        {
            return "£ " + string.Format("{0:n}", Convert.ToDecimal(AvailableCredit));
        }

        /// <summary>
        /// Writes every public property, IsFailedResponse included, so Deserialize can read the
        /// failure flag back from the stored text.
        /// </summary>
        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static BrariTraAccountDetailsResponse Deserialize(string serializedString)
        {
            return JsonConvert.DeserializeObject<BrariTraAccountDetailsResponse>(serializedString);
        }

        public string GetFullNameCamelCase()
        {
            return ToCamelCase(FullName);
        }

        /// <summary>
        /// Splits on single spaces, then upper-cases the first letter of each word and lower-cases
        /// the rest. It then drops the trailing space it added, so "jOHN smith" gives "John Smith".
        /// A one-letter word is just upper-cased. An empty part from a double space adds a bare
        /// space, so "a  b" keeps both spaces and gives "A  B".
        /// </summary>
        private string ToCamelCase(string fullName)
        {
            if (string.IsNullOrEmpty(fullName))
            {
                return string.Empty;
            }

            var parts = fullName.Split(' ');
            var camelCaseName = string.Empty;
            foreach (var part in parts)
            {
                if (part.Length > 1)
                {
                    camelCaseName = camelCaseName + part.Substring(0, 1).ToUpper() + part.Substring(1, part.Length - 1).ToLower() + " ";
                }
                else
                {
                    camelCaseName = camelCaseName + part.ToUpper() + " ";
                }
            }

            return camelCaseName.Substring(0, camelCaseName.Length - 1);
        }

        /// <summary>
        /// The IRequestErrorTracker hook. It only sets the flag to true, and nothing in this class
        /// clears it apart from the setter.
        /// </summary>
        public void SetFailedRequest()
        {
            this.IsFailedResponse = true;
        }
    }

    /// <summary>
    /// Groups the authentication result and outcome with a flag for the new-user path.
    /// </summary>
    public class ExperianCheckResponse
    {
        public AuthenticationResult AuthResult { get; set; }
        public AuthenticationOutcome AuthOutcome { get; set; }
        public bool NewUserJourney { get; set; }
    }
}
