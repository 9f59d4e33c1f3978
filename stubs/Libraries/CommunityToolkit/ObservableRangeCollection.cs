// Stand-in for Xamarin.CommunityToolkit's Xamarin.CommunityToolkit.ObjectModel namespace: the app imports
// it but uses nothing from it, so this type (the toolkit's collection, with no members of its own here)
// only gives the namespace a home.
using System.Collections.ObjectModel;

namespace Xamarin.CommunityToolkit.ObjectModel
{
	public partial class ObservableRangeCollection<T> : ObservableCollection<T>
	{
	}
}
