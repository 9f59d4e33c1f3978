using System;
using Android.Runtime;

namespace Com.Lorvetec.Mpulse.Core.Filter
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.mpulse.core.filter']/interface[@name='MPFilterEventListener']"
	[Register("com/lorvetec/mpulse/core/filter/MPFilterEventListener", "", "Com.Lorvetec.Mpulse.Core.Filter.IMPFilterEventListenerInvoker")]
	public partial interface IMPFilterEventListener : IJavaObject, IDisposable
	{

		/// <summary>
		/// Java calls this through the registered connector on IMPFilterEventListenerInvoker, so
		/// the JNI signature has to stay "(Lcom/lorvetec/mpulse/core/filter/MPFilterMatchEvent;)V".
		/// </summary>
		[Register ("onMatched", "(Lcom/lorvetec/mpulse/core/filter/MPFilterMatchEvent;)V", "GetOnMatched_Lcom_lorvetec_mpulse_core_filter_MPFilterMatchEvent_Handler:Com.Lorvetec.Mpulse.Core.Filter.IMPFilterEventListenerInvoker, mPulse_Droid")]
		void OnMatched (MPFilterMatchEvent p0);

	}
}
