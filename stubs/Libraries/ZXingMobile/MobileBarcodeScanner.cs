// Stand-in for ZXing.Net.Mobile's ZXing.Mobile.MobileBarcodeScanner: Initialize keeps the application the
// scanner works in.
using Android.App;

namespace ZXing.Mobile
{
	public partial class MobileBarcodeScanner
	{
		public static Application Application { get; private set; }

		public static void Initialize(Application app) => Application = app;
	}
}
