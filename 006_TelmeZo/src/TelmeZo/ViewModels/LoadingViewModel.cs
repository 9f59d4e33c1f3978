/*
 * Holds the loading screen's state: InitAsync waits two seconds, then calls LoadCompleteAction if
 * one is set; InfoText always returns a fixed string.
 */
using System;
using System.Threading.Tasks;

using TelmeZo;
using TelmeZo.Infrastructure;

namespace TelmeZo.ViewModels {
	public class LoadingViewModel : BaseViewModel {

		public Action LoadCompleteAction { get; set; }

		public string InfoText {
			get {
				return "Text";
			}
		}

		public override async Task InitAsync() {

			await Task.Delay (2000);
			LoadCompleteAction?.Invoke();
		}

		public void ShowRandomTip() {
		}
	}
}
