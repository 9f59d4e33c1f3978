/*
 * Binds a Java filter that matches a string rather than a beacon.
 */
using System;
using Android.Runtime;

namespace Com.Lorvetec.Mpulse.Android.Filter
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/interface[@name='MPUrlFilter']"
	[Register("com/lorvetec/mpulse/android/filter/MPUrlFilter", "", "Com.Lorvetec.Mpulse.Android.Filter.IMPUrlFilterInvoker")]
	public partial interface IMPUrlFilter : IJavaObject, IDisposable
	{

		/// <summary>
		/// Both the string argument and the returned result are nullable, so callers must handle a
		/// null result, unlike IMPFilter.Match.
		/// </summary>
		[Register ("match", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/filter/MPFilterResult;", "GetMatch_Ljava_lang_String_Handler:Com.Lorvetec.Mpulse.Android.Filter.IMPUrlFilterInvoker, mPulse_Droid")]
		Com.Lorvetec.Mpulse.Core.Filter.MPFilterResult? Match (string? p0);

	}
}
