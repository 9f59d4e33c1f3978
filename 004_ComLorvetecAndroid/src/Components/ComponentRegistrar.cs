/*
 * Binds a Java interface with a single getter, getComponent, which is exposed as a read-only C#
 * property.
 */
using Android.Runtime;

namespace Com.Lorvetec.Android.Components {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.android.components']/interface[@name='ComponentRegistrar']"
	[Register ("com/lorvetec/android/components/ComponentRegistrar", "", "Com.Lorvetec.Android.Components.IComponentRegistrarInvoker")]
	public interface IComponentRegistrar : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// The JNI signature ties this getter to the exact Java Component return type, so a change
		/// on the Java side must be mirrored here; unlike the other bound members, the type carries
		/// no nullable marker.
		/// </summary>
		global::Com.Lorvetec.Android.Components.Component Component {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.components']/interface[@name='ComponentRegistrar']/method[@name='getComponent' and count(parameter)=0]"
			[Register ("getComponent", "()Lcom/lorvetec/android/components/Component;", "GetGetComponentHandler:Com.Lorvetec.Android.Components.IComponentRegistrarInvoker, mPulse_Core")]
			get;
		}
	}
}
