using System;
using Android.Runtime;

namespace Com.Lorvetec.Android.Components {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.android.components']/interface[@name='ComponentFactory']"
	[Register ("com/lorvetec/android/components/ComponentFactory", "", "Com.Lorvetec.Android.Components.IComponentFactoryInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface IComponentFactory : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.components']/interface[@name='ComponentFactory']/method[@name='create' and count(parameter)=1 and parameter[1][@type='com.lorvetec.android.components.ComponentContainer']]"
		[Register ("create", "(Lcom/lorvetec/android/components/ComponentContainer;)Ljava/lang/Object;", "GetCreate_Lcom_lorvetec_android_components_ComponentContainer_Handler:Com.Lorvetec.Android.Components.IComponentFactoryInvoker, mPulse_Core")]
		Java.Lang.Object? Create (global::Com.Lorvetec.Android.Components.IComponentContainer? p0);
	}
}
