/*
 * Defines the beacon filter contract that the pattern and wrapping filter interfaces extend, bound
 * to its Java counterpart through IMPFilterInvoker.
 */
using System;
using Android.Runtime;

namespace Com.Lorvetec.Mpulse.Core.Filter
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.mpulse.core.filter']/interface[@name='MPFilter']"
	[Register("com/lorvetec/mpulse/core/filter/MPFilter", "", "Com.Lorvetec.Mpulse.Core.Filter.IMPFilterInvoker")]
	public partial interface IMPFilter : IJavaObject, IDisposable
	{

		/// <summary>
		/// Unlike the string filter's Match, neither the beacon argument nor the result is marked
		/// nullable here.
		/// </summary>
		[Register ("match", "(Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)Lcom/lorvetec/mpulse/core/filter/MPFilterResult;", "GetMatch_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Handler:Com.Lorvetec.Mpulse.Core.Filter.IMPFilterInvoker, mPulse_Droid")]
		MPFilterResult Match (Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon p0);

	}
}
