/*
 * Gives managed code a typed handle on a Java timer-config object. The wrapper holds no data of
 * its own. Its class handle, member table and threshold values all resolve through the one static
 * table declared below.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Config {
	/// <summary>
	/// A custom metric of the page parameters (MPConfigPageParams.getMetric).
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.config']/class[@name='MPConfigMetric']"
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/config/MPConfigMetric", DoNotGenerateAcw=true)]
	public class MPConfigMetric : global::Java.Lang.Object {
		/// <summary>
		/// Built once per type from the Java class name and this managed type. The string must
		/// match the Register name above, or the class lookup behind these getters points
		/// elsewhere.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/config/MPConfigMetric", typeof (MPConfigMetric));

		internal static new IntPtr class_ref {
			// Returns the JNI handle of the Java class itself, not of an instance; new hides the
			// inherited member of that name.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base object this type's table, so its work targets this Java class rather
			// than java.lang.Object.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reads the same class handle as class_ref, pairing the Java class with the managed
			// type below.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// The runtime uses this to wrap an existing Java object; transfer says whether this
		// wrapper takes over the passed reference.
		protected MPConfigMetric (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
