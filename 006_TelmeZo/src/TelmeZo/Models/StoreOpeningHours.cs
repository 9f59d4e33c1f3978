/*
 * Weekly store hours as an opening and a closing text for each day from Sunday to Saturday,
 * fourteen fields in all, with no format enforced here.
 */
namespace TelmeZo.Models
{
    public class StoreOpeningHours
    {
        public string SunOpen { get; set; }
        public string SunClose { get; set; }

        public string MonOpen { get; set; }
        public string MonClose { get; set; }

        public string TuesOpen { get; set; }
        public string TuesClose { get; set; }

        public string WedsOpen { get; set; }
        public string WedsClose { get; set; }

        public string ThursOpen { get; set; }
        public string ThursClose { get; set; }

        public string FriOpen { get; set; }
        public string FriClose { get; set; }

        public string SatOpen { get; set; }
        public string SatClose { get; set; }
    }
}
