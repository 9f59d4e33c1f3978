namespace TotalPlatformCommon.Android.Views
{
	public abstract partial class BaseTPFragment<TViewModel>
	{
		/// <summary>
		/// Takes the view model and follows its property changes; the previous one, if any, is
		/// no longer followed.
		/// </summary>
		protected void AttachViewModel(TViewModel viewModel)
		{
			if (ViewModel != null)
			{
				ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
			}
			ViewModel = viewModel;
			if (ViewModel != null)
			{
				ViewModel.PropertyChanged += ViewModel_PropertyChanged;
			}
		}
	}
}
