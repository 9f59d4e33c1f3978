// Stand-in for ZXing.Net.Mobile's ZXing.Mobile.MobileBarcodeScanningOptions: what the scanner looks for,
// turned into the served ZXing.Net reader's options.
using System.Collections.Generic;

namespace ZXing.Mobile
{
	public partial class MobileBarcodeScanningOptions
	{
		public MobileBarcodeScanningOptions()
		{
			PossibleFormats = new List<BarcodeFormat>();
		}

		public List<BarcodeFormat> PossibleFormats { get; set; }

		public bool? TryHarder { get; set; }

		public bool? AutoRotate { get; set; }

		internal BarcodeReaderGeneric BuildBarcodeReader()
		{
			var reader = new BarcodeReaderGeneric();
			if (TryHarder.HasValue)
				reader.Options.TryHarder = TryHarder.Value;
			if (AutoRotate.HasValue)
				reader.AutoRotate = AutoRotate.Value;
			if (PossibleFormats != null && PossibleFormats.Count > 0)
				reader.Options.PossibleFormats = PossibleFormats;
			return reader;
		}
	}
}
