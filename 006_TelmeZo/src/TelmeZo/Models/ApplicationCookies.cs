/*
 * A set of per-user cookie values, with a field-by-field comparison that tells whether a stored
 * copy still matches.
 */
namespace TelmeZo.Models
{
    public class ApplicationCookies
    {
        public string FirstName { get; set; }
        public string ManualAudienceSegment { get; set; }
        public string PreviousShoppingBagId { get; set; }
        public bool RebuildShoppingBag { get; set; }
        private string rpid;
        public string RPId { get { return rpid; } set { rpid = value; } }

        public bool NPUI { get; set; }

        /// <summary>
        /// Compares five of the six values with ordinal string and bool equality, and NPUI takes no
        /// part in it. This is an overload taking ApplicationCookies, not an override of
        /// object.Equals.
        /// </summary>
        public bool Equals(ApplicationCookies applicationCookies)
        {
            if (this.FirstName != applicationCookies.FirstName)
                return false;
            if (this.ManualAudienceSegment != applicationCookies.ManualAudienceSegment)
                return false;
            if (this.PreviousShoppingBagId != applicationCookies.PreviousShoppingBagId)
                return false;
            if (this.RebuildShoppingBag != applicationCookies.RebuildShoppingBag)
                return false;
            if (this.RPId != applicationCookies.RPId)
                return false;
            return true;
        }
    }
}
