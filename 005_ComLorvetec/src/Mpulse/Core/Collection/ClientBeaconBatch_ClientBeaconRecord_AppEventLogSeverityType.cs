/*
 * Declares the managed wrapper of a Java enum nested two levels down, in ClientBeaconRecord inside
 * ClientBeaconBatch, so the C# nesting follows the binary name
 * ClientBeaconBatch$ClientBeaconRecord$AppEventLogSeverityType. It carries only the peer plumbing:
 * a member table and the handles and types read from it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Collection {
	public sealed partial class ClientBeaconBatch : global::Com.Lorvetec.Thirdparty.Wire.Message {
		public sealed partial class ClientBeaconRecord : global::Com.Lorvetec.Thirdparty.Wire.Message {
			/// <summary>
			/// Java enum of the severity of a logged app event (AppEventLogData.DEFAULT_SEVERITY).
			/// </summary>
			// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventLogSeverityType']"
			[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventLogSeverityType", DoNotGenerateAcw=true)]
			public sealed class AppEventLogSeverityType : global::Java.Lang.Enum {
				/// <summary>
				/// Its own table keeps lookups on the enum's Java class; without it, the name
				/// _members would resolve to a table of an enclosing class.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventLogSeverityType", typeof (AppEventLogSeverityType));

				internal static new IntPtr class_ref {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					// Returned to Java.Lang.Enum so that methods called on a severity value
					// resolve through this table.
					get { return _members; }
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				protected override IntPtr ThresholdClass {
					// The Java class handle here and the managed type below describe the same
					// enum, since both come from _members.
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				protected override global::System.Type ThresholdType {
					// Sealed, so the runtime type of any value equals this
					// typeof(AppEventLogSeverityType).
					get { return _members.ManagedPeerType; }
				}

				// The runtime uses this to wrap an existing Java object; transfer says whether this
				// wrapper takes over the passed reference.
				internal AppEventLogSeverityType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}
		}
	}
}
