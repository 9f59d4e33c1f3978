/*
 * Extends the core beacon filter with a pattern that can be set from a string, binding to the Java
 * interface through IMPPatternFilterInvoker.
 */
using System;
using Android.Runtime;

namespace Com.Lorvetec.Mpulse.Android.Filter
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/interface[@name='MPPatternFilter']"
	[Register("com/lorvetec/mpulse/android/filter/MPPatternFilter", "", "Com.Lorvetec.Mpulse.Android.Filter.IMPPatternFilterInvoker")]
	public partial interface IMPPatternFilter : Com.Lorvetec.Mpulse.Core.Filter.IMPFilter
	{

		/// <summary>
		/// Declared with new because IMPFilter already has a Match with this signature, so this
		/// interface gets its own registration on IMPPatternFilterInvoker.
		/// </summary>
		[Register ("match", "(Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)Lcom/lorvetec/mpulse/core/filter/MPFilterResult;", "GetMatch_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Handler:Com.Lorvetec.Mpulse.Android.Filter.IMPPatternFilterInvoker, mPulse_Droid")]
		new Com.Lorvetec.Mpulse.Core.Filter.MPFilterResult Match (Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon p0);

		/// <summary>
		/// The argument is typed string?, so callers may pass null, and the JNI signature takes a
		/// java.lang.String and returns void.
		/// </summary>
		[Register ("setPattern", "(Ljava/lang/String;)V", "GetSetPattern_Ljava_lang_String_Handler:Com.Lorvetec.Mpulse.Android.Filter.IMPPatternFilterInvoker, mPulse_Droid")]
		void SetPattern (string? p0);

	}
}
