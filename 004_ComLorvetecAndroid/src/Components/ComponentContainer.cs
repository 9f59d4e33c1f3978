/*
 * Binds a Java container interface whose one method returns an object for a requested Java class.
 */
using System;
using Android.Runtime;

namespace Com.Lorvetec.Android.Components {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.android.components']/interface[@name='ComponentContainer']"
	[Register ("com/lorvetec/android/components/ComponentContainer", "", "Com.Lorvetec.Android.Components.IComponentContainerInvoker")]
	public interface IComponentContainer : global::Android.Runtime.IJavaObject {
		/// <summary>
		/// Java's generic T is erased here, so the result comes back as Java.Lang.Object and
		/// callers must cast it.
		/// </summary>
		[Register ("get", "(Ljava/lang/Class;)Ljava/lang/Object;", "GetGet_Ljava_lang_Class_Handler:Com.Lorvetec.Android.Components.IComponentContainerInvoker, mPulse_Core")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		Java.Lang.Object? Get (Java.Lang.Class? p0);
	}
}
