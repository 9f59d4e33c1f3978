// Stand-in for the Square.OkIO binding's OkIO: the app only names the type (to keep the binding from
// being linked away), so it has no members here.
namespace Square.OkIO
{
	public sealed partial class OkIO : Java.Lang.Object
	{
		OkIO()
		{
		}
	}
}
