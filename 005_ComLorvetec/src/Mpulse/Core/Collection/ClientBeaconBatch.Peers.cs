/*
 * Supplies the JNI peer plumbing for a tree of nested Java message wrappers. The tree is the
 * beacon batch, its batch record, the record's network timers with their builder, and the app
 * error data (with its builder) and app event log data nested in the beacon record. Each class
 * that declares _members keeps one static table keyed by its Java binary name, in which $ joins a
 * nested class to its outer one. Its class_ref, JniPeerMembers and Threshold properties all read
 * from that table. The wrapping constructors are internal, so code outside this assembly cannot
 * create a wrapper directly.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Collection {
	// The generated peer members (member table, Threshold overrides, wrapping constructor) of the
	// ClientBeaconBatch classes whose other partial files don't declare them.
	public sealed partial class ClientBeaconBatch : global::Com.Lorvetec.Thirdparty.Wire.Message {
		/// <summary>
		/// Built once, when the type is first used. The string must match the Java class name
		/// exactly, since the table finds the class and its methods by it, and the typeof argument
		/// is what ManagedPeerType returns for ThresholdType below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch", typeof (ClientBeaconBatch));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the table; new hides any class_ref that
		/// comes through Wire.Message, so ClientBeaconBatch.class_ref yields this class and not the
		/// base one.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Java.Lang.Object looks up Java methods and fields through this table, so returning this
		/// type's own table makes calls on a batch resolve against the batch's Java class. The two
		/// attributes only hide the member from debugger variable views and from editor completion.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle that the binding layer compares against when it picks between a
		/// virtual and a non-virtual Java call; it has to name the same class as _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed side of that pair. Because the class is sealed, the runtime type of any instance
		/// equals this value.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// The runtime uses this to wrap an existing Java object; transfer says whether this
		// wrapper takes over the passed reference.
		internal ClientBeaconBatch (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public sealed partial class ClientBeaconBatchRecord : global::Com.Lorvetec.Thirdparty.Wire.Message {
			/// <summary>
			/// A nested class needs its own table: without this field the name _members would
			/// resolve to the enclosing ClientBeaconBatch table, and the record's calls would look
			/// up methods on the batch's Java class. ClientBeaconBatch$ClientBeaconBatchRecord is
			/// the binary name of the record class nested in the batch.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord", typeof (ClientBeaconBatchRecord));

			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// As for the batch, the class handle here and the managed type below come from the
			/// record's own table, so they describe the same class.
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
			internal ClientBeaconBatchRecord (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			public sealed partial class NetworkTimers : global::Com.Lorvetec.Thirdparty.Wire.Message {
				/// <summary>
				/// Two $ separators: NetworkTimers sits in ClientBeaconBatchRecord, which sits in
				/// ClientBeaconBatch. The C# nesting here mirrors that chain, so each wrapper's
				/// name matches its Java class.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$NetworkTimers", typeof (NetworkTimers));

				internal static new IntPtr class_ref {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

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
				internal NetworkTimers (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				public sealed partial class Builder : global::Com.Lorvetec.Thirdparty.Wire.Message.Builder {
					/// <summary>
					/// The _members read here and in the Threshold properties below follows C# name
					/// lookup from inside Builder. It is a field of Builder itself if the class has
					/// one, and otherwise the table of the enclosing NetworkTimers.
					/// </summary>
					[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
					public override global::Java.Interop.JniPeerMembers JniPeerMembers {
						get { return _members; }
					}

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

		public sealed partial class ClientBeaconRecord : global::Com.Lorvetec.Thirdparty.Wire.Message {
			public sealed partial class AppErrorData : global::Com.Lorvetec.Thirdparty.Wire.Message {
				/// <summary>
				/// ClientBeaconRecord declares no members of its own here; each data class nested
				/// in it keeps its own table, keyed by a name such as
				/// ClientBeaconBatch$ClientBeaconRecord$AppErrorData.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData", typeof (AppErrorData));

				internal static new IntPtr class_ref {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				protected override IntPtr ThresholdClass {
					// The class handle and the managed type both come from the AppErrorData table.
					// Because the class is sealed, the runtime type of an instance always equals
					// ThresholdType.
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				// The runtime uses this to wrap an existing Java object; transfer says whether this
				// wrapper takes over the passed reference.
				internal AppErrorData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				public sealed partial class Builder : global::Com.Lorvetec.Thirdparty.Wire.Message.Builder {
					/// <summary>
					/// Same name lookup as in NetworkTimers.Builder, with AppErrorData's table as
					/// the enclosing one when Builder has no _members field itself.
					/// </summary>
					[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
					public override global::Java.Interop.JniPeerMembers JniPeerMembers {
						get { return _members; }
					}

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

			public sealed partial class AppEventLogData : global::Com.Lorvetec.Thirdparty.Wire.Message {
				/// <summary>
				/// Sibling of AppErrorData under ClientBeaconRecord; it keeps its own table so that
				/// its calls resolve against the AppEventLogData Java class rather than against a
				/// table of an enclosing class.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventLogData", typeof (AppEventLogData));

				internal static new IntPtr class_ref {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				protected override global::System.Type ThresholdType {
					// ManagedPeerType is typeof(AppEventLogData), the type passed to the table
					// above.
					get { return _members.ManagedPeerType; }
				}

				// The runtime uses this to wrap an existing Java object; transfer says whether this
				// wrapper takes over the passed reference.
				internal AppEventLogData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}
		}
	}
}
