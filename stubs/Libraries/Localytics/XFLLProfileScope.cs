// Stand-in for LocalyticsXamarin.Common.XFLLProfileScope: the scope of a profile attribute.
namespace LocalyticsXamarin.Common
{
	public enum XFLLProfileScope
	{
		Application,
		Organization
	}
}
