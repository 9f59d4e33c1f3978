// Stand-in for ZXing.Net.Mobile's ZXing.Mobile.ZXingSurfaceView: the camera preview that analyses frames.
// The camera is a device stand-in: it sees the picture the host names in CameraImagePath (a PGM/PPM
// or PNG image, or a text file with a typed code, which is shown to it as a Code 128 barcode). While analysing,
// each new picture is decoded with the served ZXing.Net and a barcode found goes to the result handler
// on the camera's thread, as on a device. Without the CAMERA permission the camera does not open and sees nothing.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace ZXing.Mobile
{
	public partial class ZXingSurfaceView : SurfaceView, IScannerView
	{
		const int DelayBetweenAnalyzingFrames = 150;

		MobileBarcodeScanningOptions scanningOptions;
		Action<Result> resultHandler;
		CancellationTokenSource scanning;
		volatile bool isAnalyzing;
		string lastFrame;

		public ZXingSurfaceView(Context context, MobileBarcodeScanningOptions options) : base(context)
		{
			scanningOptions = options ?? new MobileBarcodeScanningOptions();
		}

		protected ZXingSurfaceView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			scanningOptions = new MobileBarcodeScanningOptions();
		}

		/// <summary>The picture in front of the camera, set by the host (null: nothing to see).</summary>
		public static string CameraImagePath { get; set; }

		public bool IsTorchOn { get; private set; }

		public bool IsAnalyzing => isAnalyzing;

		public bool HasTorch => true;

		public void StartScanning(Action<Result> scanResultHandler, MobileBarcodeScanningOptions options = null)
		{
			StopScanning();
			resultHandler = scanResultHandler;
			if (options != null)
				scanningOptions = options;
			isAnalyzing = true;
			if (!PlatformChecks.IsPermissionGranted(Context, Android.Manifest.Permission.Camera))
				return;
			var cancellation = scanning = new CancellationTokenSource();
			Task.Run(() => AnalyseFrames(cancellation.Token));
		}

		public void StopScanning()
		{
			isAnalyzing = false;
			scanning?.Cancel();
			scanning = null;
		}

		/// <summary>Releases the camera: analysis stops, and a camera opened again sees the picture afresh.</summary>
		public void ShutdownCamera()
		{
			StopScanning();
			lastFrame = null;
		}

		public void PauseAnalysis() => isAnalyzing = false;

		public void ResumeAnalysis() => isAnalyzing = scanning != null;

		public void Torch(bool on) => IsTorchOn = on;

		public void ToggleTorch() => IsTorchOn = !IsTorchOn;

		/// <summary>A still picture is always in focus.</summary>
		public void AutoFocus()
		{
		}

		public void AutoFocus(int x, int y)
		{
		}

		async Task AnalyseFrames(CancellationToken token)
		{
			while (!token.IsCancellationRequested)
			{
				if (isAnalyzing)
				{
					string path = CameraImagePath;
					string frame = path != null && File.Exists(path) ? path + "|" + File.GetLastWriteTimeUtc(path).Ticks : null;
					if (frame != null && frame != lastFrame)
					{
						lastFrame = frame;
						var result = scanningOptions.BuildBarcodeReader().Decode(CameraFrame.Read(path));
						if (result != null && isAnalyzing && !token.IsCancellationRequested)
							resultHandler?.Invoke(result);
					}
				}
				try
				{
					await Task.Delay(DelayBetweenAnalyzingFrames, token);
				}
				catch (OperationCanceledException)
				{
				}
			}
		}
	}
}
