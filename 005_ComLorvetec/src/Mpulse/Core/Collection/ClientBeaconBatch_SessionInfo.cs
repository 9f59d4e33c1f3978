/*
 * Wraps the Java session-information message so managed code can hold it as a typed object. The
 * '$' in its JNI name shows that the class is nested directly in ClientBeaconBatch. It is sealed
 * and has only an internal constructor, so it cannot be subclassed, and that constructor cannot be
 * called from outside the assembly. The class handle, the peer-member table and both threshold
 * properties all come from one static XAPeerMembers object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Collection {
	public sealed partial class ClientBeaconBatch : global::Com.Lorvetec.Thirdparty.Wire.Message {
		/// <summary>
		/// Wire message of the session a batch belongs to (ClientBeaconBatch.Builder.session).
		/// </summary>
		// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.SessionInfo']"
		[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$SessionInfo", DoNotGenerateAcw=true)]
		public sealed class SessionInfo : global::Com.Lorvetec.Thirdparty.Wire.Message {
			/// <summary>
			/// Holds one table per type, shared by all instances, which pairs the JNI name with
			/// typeof(SessionInfo).
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$SessionInfo", typeof (SessionInfo));

			/// <summary>
			/// Returns the JNI class handle, the same value that ThresholdClass returns.
			/// </summary>
			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The handle and the type reported here both come from _members. Replacing one without
			/// the other would let them name different classes.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// The runtime uses this to wrap an existing Java object; transfer says whether this
			// wrapper takes over the passed reference.
			internal SessionInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
