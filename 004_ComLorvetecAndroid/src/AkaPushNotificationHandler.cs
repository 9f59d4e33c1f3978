using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Lorvetec.Android {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.android']/interface[@name='AkaPushNotificationHandler']"
	[Register ("com/lorvetec/android/AkaPushNotificationHandler", "", "Com.Lorvetec.Android.IAkaPushNotificationHandlerInvoker")]
	public interface IAkaPushNotificationHandler : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android']/interface[@name='AkaPushNotificationHandler']/method[@name='handlePushNotification' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("handlePushNotification", "(Ljava/util/Map;)Z", "GetHandlePushNotification_Ljava_util_Map_Handler:Com.Lorvetec.Android.IAkaPushNotificationHandlerInvoker, mPulse_Core")]
		bool HandlePushNotification (IDictionary<string, string>? p0);
	}
}
