/*
 * Binds a Java filter that is itself an IMPFilter and can be handed either one string filter or an
 * array of filters.
 */
using Android.Runtime;

namespace Com.Lorvetec.Mpulse.Android.Filter
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/interface[@name='MPWrappingFilter']"
	[Register("com/lorvetec/mpulse/android/filter/MPWrappingFilter", "", "Com.Lorvetec.Mpulse.Android.Filter.IMPWrappingFilterInvoker")]
	public partial interface IMPWrappingFilter : Com.Lorvetec.Mpulse.Core.Filter.IMPFilter
	{

		/// <summary>
		/// Accepts an IMPUrlFilter, which matches strings, while this interface still matches
		/// beacons through the inherited Match.
		/// </summary>
		[Register ("setFilter", "(Lcom/lorvetec/mpulse/android/filter/MPUrlFilter;)V", "GetSetFilter_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_Handler:Com.Lorvetec.Mpulse.Android.Filter.IMPWrappingFilterInvoker, mPulse_Droid")]
		void SetFilter (IMPUrlFilter? p0);

		/// <summary>
		/// The array and each element may be null, and the JNI signature marks a Java array of
		/// MPFilter, so the elements are Java-backed IMPFilter objects.
		/// </summary>
		[Register ("setFilters", "([Lcom/lorvetec/mpulse/core/filter/MPFilter;)V", "GetSetFilters_arrayLcom_lorvetec_mpulse_core_filter_MPFilter_Handler:Com.Lorvetec.Mpulse.Android.Filter.IMPWrappingFilterInvoker, mPulse_Droid")]
		void SetFilters (Com.Lorvetec.Mpulse.Core.Filter.IMPFilter?[]? p0);

	}
}
