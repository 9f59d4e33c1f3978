/*
 * Base FrameLayout views: the non-generic type declares the Initialize hook, untyped view model
 * attachment and the layout id, and the generic type inflates that layout into itself and exposes
 * a typed ViewModel.
 */
using System.ComponentModel;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

namespace TotalPlatformCommon.Android.Views
{
	public abstract class BaseTPView : global::Android.Widget.FrameLayout
	{
		protected BaseTPView(global::Android.Content.Context context)
			: base(context)
		{ }

		public virtual void Initialize()
		{ }

		public abstract void AttachViewModelObject(object viewModelObject);

		protected abstract int LayoutResource { get; }
	}

	public abstract partial class BaseTPView<TViewModel> : BaseTPView where TViewModel : IBaseViewModel
	{
		public TViewModel ViewModel { get; private set; }

		protected BaseTPView(global::Android.Content.Context context)
			: base(context)
		{
			// The virtual LayoutResource is read from a constructor, so a subclass override runs
			// before that subclass's constructor body; passing this as root adds the layout as a
			// child.
			global::Android.Views.View.Inflate(Context, LayoutResource, this);
		}

		public override void AttachViewModelObject(object viewModelObject)
			=> AttachViewModel((TViewModel)viewModelObject);

		protected virtual void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{ }
	}
}
