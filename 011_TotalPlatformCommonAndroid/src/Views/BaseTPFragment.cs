/*
 * Generic fragment base that inflates the layout given by the subclass's LayoutResource and
 * exposes a typed ViewModel; the non-generic base lets callers attach a view model without knowing
 * its type.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using System.ComponentModel;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

namespace TotalPlatformCommon.Android.Views
{
	public abstract partial class BaseTPFragment<TViewModel> : BaseTPFragment where TViewModel : IBaseViewModel
	{
		public TViewModel ViewModel { get; private set; }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
			// attachToRoot is false because the fragment manager adds the returned view to the
			// container itself.
			return inflater.Inflate(LayoutResource, container, false);
        }

		public override void AttachViewModelObject(object viewModelObject)
			=> AttachViewModel((TViewModel)viewModelObject);

		/// <summary>
		/// Empty hook that subclasses override to react to view model property changes.
		/// </summary>
		protected virtual void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{ }

		protected abstract int LayoutResource { get; }
	}

	public abstract class BaseTPFragment : Fragment
	{
		public abstract void AttachViewModelObject(object viewModelObject);
	}
} 
