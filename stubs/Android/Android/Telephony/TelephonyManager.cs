// Stand-in for Android.Telephony.TelephonyManager: the stand-in phone has a phone radio (a GSM phone on the
// host's network operator, which is none).
namespace Android.Telephony
{
	public partial class TelephonyManager : Java.Lang.Object
	{
		internal static readonly TelephonyManager Instance = new TelephonyManager();

		public PhoneType PhoneType => PhoneType.Gsm;

		public string NetworkOperatorName => "";

		public string SimCountryIso => "";

		public string NetworkCountryIso => "";
	}

	public enum PhoneType
	{
		None = 0,
		Gsm = 1,
		Cdma = 2,
		Sip = 3,
	}
}
