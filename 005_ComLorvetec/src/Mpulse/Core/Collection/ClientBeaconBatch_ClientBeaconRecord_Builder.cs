/*
 * Wraps the Java builder of a beacon record, which is nested in ClientBeaconRecord, which is
 * nested in ClientBeaconBatch. It is registered under that JNI name with DoNotGenerateAcw, so no
 * Java wrapper class is made for it. Its internal constructor means that code outside this
 * assembly gets a Builder only when the runtime wraps an existing Java object. The four properties
 * below all read the single static _members table, which ties the managed type to that Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Collection {
	public sealed partial class ClientBeaconBatch : global::Com.Lorvetec.Thirdparty.Wire.Message {
		public sealed partial class ClientBeaconRecord : global::Com.Lorvetec.Thirdparty.Wire.Message {
			/// <summary>
			/// Wire builder of a beacon record; a beacon serializes itself into it (MPBeacon.serialize).
			/// </summary>
			// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.Builder']"
			[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$Builder", DoNotGenerateAcw=true)]
			public sealed partial class Builder : global::Com.Lorvetec.Thirdparty.Wire.Message.Builder {
				/// <summary>
				/// Built once per type from the JNI name and typeof(Builder). If the name did not
				/// match the Java class, the class lookups below would not find it.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$Builder", typeof (Builder));

				/// <summary>
				/// Returns the same handle as ThresholdClass. The new modifier hides any class_ref
				/// on a base type, so code naming Builder.class_ref gets this builder's class.
				/// </summary>
				internal static new IntPtr class_ref {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				/// <summary>
				/// Overrides the base property, so calls made through this instance use the
				/// builder's own member table.
				/// </summary>
				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				/// <summary>
				/// Both threshold properties take their answers from _members, so the Java class
				/// handle and the managed type stay paired with the registered name.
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
				internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}
		}
	}
}
