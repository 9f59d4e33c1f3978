// Stand-in for ZXing.Net.Mobile's IScannerView and IZXingScanner<T>: the scanner surface's controls and
// the overlay/options of a scanner host.
using System;

namespace ZXing.Mobile
{
	public partial interface IScannerView
	{
		void StartScanning(Action<Result> scanResultHandler, MobileBarcodeScanningOptions options = null);

		void StopScanning();

		void PauseAnalysis();

		void ResumeAnalysis();

		void Torch(bool on);

		void AutoFocus();

		void AutoFocus(int x, int y);

		void ToggleTorch();

		bool IsTorchOn { get; }

		bool IsAnalyzing { get; }

		bool HasTorch { get; }
	}

	public partial interface IZXingScanner<TOverlayViewType>
	{
		TOverlayViewType CustomOverlayView { get; set; }

		bool UseCustomOverlayView { get; set; }

		MobileBarcodeScanningOptions ScanningOptions { get; set; }

		string TopText { get; set; }

		string BottomText { get; set; }
	}
}
