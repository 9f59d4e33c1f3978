// Stand-in for LocalyticsXamarin.Android.PushCampaign: a push campaign's name and message.
namespace LocalyticsXamarin.Android
{
	public partial class PushCampaign : Java.Lang.Object
	{
		public string Name { get; set; }

		public string Message { get; set; }
	}
}
