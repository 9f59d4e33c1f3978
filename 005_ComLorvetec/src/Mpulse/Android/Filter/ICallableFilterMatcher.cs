/*
 * Exposes a Java interface to .NET with one method that takes a beacon and a generic pattern
 * filter and returns a filter result. The Register attribute ties the type to its Java name and
 * names ICallableFilterMatcherInvoker as the wrapper for Java instances.
 */
using System;
using Android.Runtime;

namespace Com.Lorvetec.Mpulse.Android.Filter
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/interface[@name='CallableFilterMatcher']"
	[Register("com/lorvetec/mpulse/android/filter/CallableFilterMatcher", "", "Com.Lorvetec.Mpulse.Android.Filter.ICallableFilterMatcherInvoker")]
	public partial interface ICallableFilterMatcher : IJavaObject, IDisposable
	{

		/// <summary>
		/// The JNI signature string must match the Java parameter and return types exactly, or the
		/// runtime cannot resolve the connector handler on the invoker.
		/// </summary>
		[Register ("call", "(Lcom/lorvetec/mpulse/core/beacons/MPBeacon;Lcom/lorvetec/mpulse/android/filter/MPPatternFilterGeneric;)Lcom/lorvetec/mpulse/core/filter/MPFilterResult;", "GetCall_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Lcom_lorvetec_mpulse_android_filter_MPPatternFilterGeneric_Handler:Com.Lorvetec.Mpulse.Android.Filter.ICallableFilterMatcherInvoker, mPulse_Droid")]
		Com.Lorvetec.Mpulse.Core.Filter.MPFilterResult Call (Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon p0, Com.Lorvetec.Mpulse.Android.Filter.MPPatternFilterGeneric p1);

	}
}
