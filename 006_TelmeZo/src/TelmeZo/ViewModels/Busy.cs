/*
 * Marks a view model busy for the lifetime of a using block: the constructor sets IsBusy and
 * Dispose clears it.
 */
using System;
namespace TelmeZo.ViewModels
{
	public class Busy : IDisposable
	{
		readonly BaseViewModel _viewModel;
		readonly object _sync = new object();

		public Busy(BaseViewModel viewModel)
		{
			_viewModel = viewModel;

			lock (_sync)
				_viewModel.IsBusy = true;
		}

		public void Dispose()
		{
			lock (_sync)
				_viewModel.IsBusy = false;
		}
	}
}
