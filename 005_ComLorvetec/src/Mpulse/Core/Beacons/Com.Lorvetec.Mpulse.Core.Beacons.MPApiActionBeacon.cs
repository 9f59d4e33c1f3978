/*
 * Exposes the Java class com/lorvetec/mpulse/core/beacons/MPApiActionBeacon to managed code
 * through JNI, as a subclass of MPBeacon. Calls go both ways. Each managed property or method
 * packs its arguments into JniArgumentValue slots, calls the Java method named by a JNI signature
 * string through the shared _members table, and turns the returned reference into a managed string
 * or object. In the other direction, each Register attribute names a Get…Handler method, which
 * builds a delegate once and caches it in a static cb_ field. That delegate points at an n_ method
 * that Java calls; the n_ method finds the managed peer for the incoming handle and calls the
 * matching virtual member, so managed subclass overrides take part in Java's dispatch.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Beacons
{
	/// <summary>
	/// Binds this type to the Java class by its JNI name. DoNotGenerateAcw=true stops a Java
	/// wrapper class from being emitted for this type itself, because the Java class already exists
	/// and is used as is.
	/// </summary>
	[Register ("com/lorvetec/mpulse/core/beacons/MPApiActionBeacon", DoNotGenerateAcw=true)]
	public class MPApiActionBeacon : global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon
	{
		/// <summary>
		/// One JniPeerMembers for the whole class caches the Java class reference and the method
		/// IDs looked up from the signature strings below. Every constructor, property and method
		/// here goes through it, so the JNI class name must match the Register attribute exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/beacons/MPApiActionBeacon", typeof (MPApiActionBeacon));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the cached peer type. It is not a new
		/// reference, so callers must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning this class's own table makes member lookups resolve against MPApiActionBeacon
		/// rather than MPBeacon. The InvokeVirtual… calls below compare the object's runtime type
		/// with this table's type. When the object is a managed subclass, they call the Java method
		/// declared here non-virtually, so an override that calls base does not bounce back into
		/// itself.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle that the Java.Lang.Object base uses as this type's boundary when it
		/// makes dispatch decisions. It reads the same cached reference as class_ref.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass, which is the type that _members was built with.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists. The handle is taken over
		/// as transfer says, and no Java constructor runs.
		/// </summary>
		protected MPApiActionBeacon (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/constructor[@name='MPApiActionBeacon' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MPApiActionBeacon () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the parameterless Java constructor. It serves both to find the
			// constructor and as the key for its cached method ID.
			const string __id = "()V";

			// The base call left Handle at zero, so a non-zero handle here means the Java object
			// already exists and this managed peer is being attached to it. Creating a second Java
			// object would leave one of them unused, so construction stops.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passing the runtime type lets the creation step pick the Java class mapped to a
			// managed subclass instead of MPApiActionBeacon itself. The null argument means the
			// constructor takes no parameters.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// TransferLocalRef hands the new local reference to this object. The object keeps its
			// own lasting reference and the local one is released, so the Java object outlives the
			// current JNI frame.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Second half of the creation begun by StartCreateInstance. It receives the same
			// signature, this instance and the same (empty) arguments.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/constructor[@name='MPApiActionBeacon' and count(parameter)=1 and parameter[1][@type='com.lorvetec.mpulse.core.config.MPulseSettings']]"
		[Register (".ctor", "(Lcom/lorvetec/mpulse/core/config/MPulseSettings;)V", "")]
		public unsafe MPApiActionBeacon (global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Signature of the one-argument Java constructor that takes an MPulseSettings.
			const string __id = "(Lcom/lorvetec/mpulse/core/config/MPulseSettings;)V";

			// Same early return as the parameterless constructor, for when the Java object already
			// exists.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The try/finally makes sure the settings wrapper is kept alive even if Java object
			// creation throws.
			try {
				// stackalloc keeps the one-slot argument buffer on the stack, so no heap
				// allocation happens per construction and the buffer disappears when the
				// constructor returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null settings object reaches Java as a null reference (IntPtr.Zero) and raises
				// no error here. Otherwise the existing handle is passed and no new reference is
				// created.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The argument buffer is passed so the Java constructor matching the signature
				// receives the settings handle.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Finishes creation with the same signature and argument buffer used to start it.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps p0 reachable until Java is done with it. Without this, the collector could
				// finalize the wrapper and release the Java reference whose raw handle is still in
				// __args.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Static delegate cache with one field per Java-overridable member. Each field starts
		/// null, is filled on first use by its Get…Handler method further down, and is reused
		/// afterwards.
		/// </summary>
		static Delegate? cb_getActionName;
		static Delegate? cb_setActionName_Ljava_lang_String_;
		static Delegate? cb_getEndTime;
		static Delegate? cb_getNetworkRequestBeacons;
		static Delegate? cb_getPendingEvents;
		static Delegate? cb_setPendingEvents_I;
		static Delegate? cb_getPreviousNetworkRequestFilterOption;
		static Delegate? cb_setPreviousNetworkRequestFilterOption_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_;
		static Delegate? cb_getSettings;
		static Delegate? cb_setSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_;
		static Delegate? cb_getUnfinishedRequests;
		static Delegate? cb_abort;
		static Delegate? cb_aborted;
		static Delegate? cb_addNetworkBeacon_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_;
		static Delegate? cb_addPendingEvent;
		static Delegate? cb_addUnfinishedRequests_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_;
		static Delegate? cb_getCustomMetricBeacon_Ljava_lang_String_;
		static Delegate? cb_getCustomTimerBeacon_Ljava_lang_String_;
		static Delegate? cb_hasCustomMetric_Ljava_lang_String_;
		static Delegate? cb_hasCustomTimer_Ljava_lang_String_;
		static Delegate? cb_removePendingEvent_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_;
		static Delegate? cb_setCustomMetricBeacon_Lcom_lorvetec_mpulse_core_beacons_MPApiCustomMetricBeacon_;
		static Delegate? cb_setCustomTimerBeacon_Lcom_lorvetec_mpulse_core_beacons_MPApiCustomTimerBeacon_;
		/// <summary>
		/// Stop has two overloads with different JNI signatures, so each needs its own cache field
		/// and callback.
		/// </summary>
		static Delegate? cb_stop_Z;
		static Delegate? cb_stop_ZLjava_util_Date_;
		static Delegate? cb_stopped;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='getActionName' and count(parameter)=0]"
		public virtual unsafe string? ActionName {
			// The third Register argument names the handler Java uses to reach a managed override
			// of this getter.
			[Register("getActionName", "()Ljava/lang/String;", "GetGetActionNameHandler")]
			get {
				const string __id = "getActionName.()Ljava/lang/String;";
				// Calls Java's getActionName on this object; the null means the method takes no
				// arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the returned java.lang.String local reference to a managed string and
				// releases that reference through TransferLocalRef. A null Java string becomes a
				// null managed string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setActionName", "(Ljava/lang/String;)V", "GetSetActionName_Ljava_lang_String_Handler")]
			set {
				// Creates a new Java string local reference for value. It must be freed after the
				// call, because JNI holds local references in a limited table.
				IntPtr native_p0 = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The signature is given inline here rather than through an __id constant. It
					// must still match the setActionName signature in the Register attribute
					// above.
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setActionName.(Ljava/lang/String;)V", this, __args);
				} finally {
					// Runs even if the Java call throws, so the string's local reference is always
					// deleted.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='getEndTime' and count(parameter)=0]"
		public virtual unsafe global::Java.Util.Date? EndTime {
			[Register("getEndTime", "()Ljava/util/Date;", "GetGetEndTimeHandler")]
			get {
				const string __id = "getEndTime.()Ljava/util/Date;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject takes ownership of the returned local reference and gives back a
				// managed Date wrapper. A null Java result yields null.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='getNetworkRequestBeacons' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord>? NetworkRequestBeacons {
			[Register("getNetworkRequestBeacons", "()Ljava/util/List;", "GetGetNetworkRequestBeaconsHandler")]
			get {
				const string __id = "getNetworkRequestBeacons.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// FromJniHandle wraps the returned java.util.List as an IList of
				// ClientBeaconRecord and takes over the local reference. A null Java list yields
				// null.
				return global::Android.Runtime.JavaList<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='getPendingEvents' and count(parameter)=0]"
		public virtual unsafe int PendingEvents {
			[Register("getPendingEvents", "()I", "GetGetPendingEventsHandler")]
			get {
				const string __id = "getPendingEvents.()I";
				// The jint result needs no conversion, because it maps directly to Int32.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setPendingEvents", "(I)V", "GetSetPendingEvents_IHandler")]
			set  {
				const string __id = "setPendingEvents.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is stored by value in the argument slot, so there is no reference to
				// keep alive or free, and this setter needs no try/finally.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='getPreviousNetworkRequestFilterOption' and count(parameter)=0]"
		public virtual unsafe global::Com.Lorvetec.Mpulse.Core.Config.MPConfigPageParams.NetworkRequestFilterOptions? PreviousNetworkRequestFilterOption {
			[Register("getPreviousNetworkRequestFilterOption", "()Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;", "GetGetPreviousNetworkRequestFilterOptionHandler")]
			get {
				const string __id = "getPreviousNetworkRequestFilterOption.()Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Same conversion as EndTime. It returns the NetworkRequestFilterOptions type
				// nested in MPConfigPageParams, or null when Java returns null.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfigPageParams.NetworkRequestFilterOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setPreviousNetworkRequestFilterOption", "(Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;)V", "GetSetPreviousNetworkRequestFilterOption_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_Handler")]
			set {
				const string __id = "setPreviousNetworkRequestFilterOption.(Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null option becomes a null Java reference. A non-null one passes its
					// existing handle without creating a new reference.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps value alive until Java has finished with its handle.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='getSettings' and count(parameter)=0]"
		public virtual unsafe global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings? Settings {
			[Register("getSettings", "()Lcom/lorvetec/mpulse/core/config/MPulseSettings;", "GetGetSettingsHandler")]
			get {
				const string __id = "getSettings.()Lcom/lorvetec/mpulse/core/config/MPulseSettings;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Returns the settings object the Java beacon holds, wrapped as MPulseSettings, or
				// null when Java returns null.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSettings", "(Lcom/lorvetec/mpulse/core/config/MPulseSettings;)V", "GetSetSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_Handler")]
			set {
				const string __id = "setSettings.(Lcom/lorvetec/mpulse/core/config/MPulseSettings;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Uses the same null-to-IntPtr.Zero mapping as the constructor's settings
					// argument.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='getUnfinishedRequests' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord>? UnfinishedRequests {
			[Register("getUnfinishedRequests", "()Ljava/util/List;", "GetGetUnfinishedRequestsHandler")]
			get {
				const string __id = "getUnfinishedRequests.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Same list conversion as NetworkRequestBeacons, applied to what
				// getUnfinishedRequests returns.
				return global::Android.Runtime.JavaList<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='abort' and count(parameter)=0]"
		[Register("abort", "()V", "GetAbortHandler")]
		public virtual unsafe void Abort ()
		{
			const string __id = "abort.()V";
			// With no arguments and no result, only the cached method ID and the target object are
			// needed.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='aborted' and count(parameter)=0]"
		[Register("aborted", "()Z", "GetAbortedHandler")]
		public virtual unsafe bool Aborted ()
		{
			const string __id = "aborted.()Z";
			// The JNI jboolean result comes back as a managed bool.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='addNetworkBeacon' and count(parameter)=1 and parameter[1][@type='com.lorvetec.mpulse.core.collection.ClientBeaconBatch.ClientBeaconRecord.Builder']]"
		[Register("addNetworkBeacon", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$Builder;)V", "GetAddNetworkBeacon_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_Handler")]
		public virtual unsafe void AddNetworkBeacon (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.Builder p0)
		{
			const string __id = "addNetworkBeacon.(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$Builder;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the handle of the Java builder object the wrapper refers to, or a null
				// reference when p0 is null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the builder wrapper alive for the length of the Java call.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='addPendingEvent' and count(parameter)=0]"
		[Register("addPendingEvent", "()V", "GetAddPendingEventHandler")]
		public virtual unsafe void AddPendingEvent ()
		{
			const string __id = "addPendingEvent.()V";
			// This wrapper keeps no state of its own, so a later read of PendingEvents returns
			// whatever the Java object holds after this call.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='addUnfinishedRequests' and count(parameter)=1 and parameter[1][@type='com.lorvetec.mpulse.core.collection.ClientBeaconBatch.ClientBeaconRecord.Builder']]"
		[Register("addUnfinishedRequests", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$Builder;)V", "GetAddUnfinishedRequests_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_Handler")]
		public virtual unsafe void AddUnfinishedRequests (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.Builder p0)
		{
			const string __id = "addUnfinishedRequests.(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$Builder;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Builder marshalling is the same as in AddNetworkBeacon: a handle or a null
				// reference, kept alive until the call returns.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='getCustomMetricBeacon' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register("getCustomMetricBeacon", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/beacons/MPApiCustomMetricBeacon;", "GetGetCustomMetricBeacon_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomMetricBeacon GetCustomMetricBeacon (string p0)
		{
			const string __id = "getCustomMetricBeacon.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/beacons/MPApiCustomMetricBeacon;";
			// The name becomes a new Java string local reference, which the finally block deletes
			// after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The declared return type is non-nullable, but the ! only silences the compiler
				// warning. If Java returns null, callers still receive null.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomMetricBeacon> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='getCustomTimerBeacon' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register("getCustomTimerBeacon", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/beacons/MPApiCustomTimerBeacon;", "GetGetCustomTimerBeacon_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon GetCustomTimerBeacon (string p0)
		{
			const string __id = "getCustomTimerBeacon.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/beacons/MPApiCustomTimerBeacon;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Same steps as GetCustomMetricBeacon, with the result wrapped as
				// MPApiCustomTimerBeacon.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='hasCustomMetric' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register("hasCustomMetric", "(Ljava/lang/String;)Z", "GetHasCustomMetric_Ljava_lang_String_Handler")]
		public virtual unsafe bool HasCustomMetric (string p0)
		{
			const string __id = "hasCustomMetric.(Ljava/lang/String;)Z";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The result is returned from inside try, and the finally block still deletes the
				// name's local reference before control leaves the method.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='hasCustomTimer' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register("hasCustomTimer", "(Ljava/lang/String;)Z", "GetHasCustomTimer_Ljava_lang_String_Handler")]
		public virtual unsafe bool HasCustomTimer (string p0)
		{
			const string __id = "hasCustomTimer.(Ljava/lang/String;)Z";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Same lookup-by-name steps as HasCustomMetric, answered by Java's hasCustomTimer.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='removePendingEvent' and count(parameter)=1 and parameter[1][@type='com.lorvetec.mpulse.core.beacons.MPBeacon']]"
		[Register("removePendingEvent", "(Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)V", "GetRemovePendingEvent_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Handler")]
		public virtual unsafe void RemovePendingEvent (global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon p0)
		{
			const string __id = "removePendingEvent.(Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Any MPBeacon wrapper can be passed, because only the Java object behind its
				// handle reaches Java. A null beacon becomes a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='setCustomMetricBeacon' and count(parameter)=1 and parameter[1][@type='com.lorvetec.mpulse.core.beacons.MPApiCustomMetricBeacon']]"
		[Register("setCustomMetricBeacon", "(Lcom/lorvetec/mpulse/core/beacons/MPApiCustomMetricBeacon;)V", "GetSetCustomMetricBeacon_Lcom_lorvetec_mpulse_core_beacons_MPApiCustomMetricBeacon_Handler")]
		public virtual unsafe void SetCustomMetricBeacon (global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomMetricBeacon p0)
		{
			const string __id = "setCustomMetricBeacon.(Lcom/lorvetec/mpulse/core/beacons/MPApiCustomMetricBeacon;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Passes the metric beacon's handle, or a null reference for null, and keeps the
				// wrapper alive in the finally block.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='setCustomTimerBeacon' and count(parameter)=1 and parameter[1][@type='com.lorvetec.mpulse.core.beacons.MPApiCustomTimerBeacon']]"
		[Register("setCustomTimerBeacon", "(Lcom/lorvetec/mpulse/core/beacons/MPApiCustomTimerBeacon;)V", "GetSetCustomTimerBeacon_Lcom_lorvetec_mpulse_core_beacons_MPApiCustomTimerBeacon_Handler")]
		public virtual unsafe void SetCustomTimerBeacon (global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon p0)
		{
			const string __id = "setCustomTimerBeacon.(Lcom/lorvetec/mpulse/core/beacons/MPApiCustomTimerBeacon;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Same marshalling as SetCustomMetricBeacon, for a timer beacon.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='stop' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("stop", "(Z)V", "GetStop_ZHandler")]
		public virtual unsafe void Stop (bool p0)
		{
			const string __id = "stop.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The flag is stored by value in the single slot, so no reference handling is needed.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='stop' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='java.util.Date']]"
		[Register("stop", "(ZLjava/util/Date;)V", "GetStop_ZLjava_util_Date_Handler")]
		public virtual unsafe void Stop (bool p0, global::Java.Util.Date p1)
		{
			const string __id = "stop.(ZLjava/util/Date;)V";
			try {
				// Two slots are filled in the order of the Java signature (ZLjava/util/Date;)V:
				// the flag first, then the Date.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				// A null Date reaches Java as a null reference.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the Date needs KeepAlive, because the bool was copied into its slot by
				// value.
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPApiActionBeacon']/method[@name='stopped' and count(parameter)=0]"
		[Register("stopped", "()Z", "GetStoppedHandler")]
		public virtual unsafe bool Stopped ()
		{
			const string __id = "stopped.()Z";
			// Reads the stopped state from the Java object. Like Aborted, it is a query on Java
			// state, not on any managed field.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

		/// <summary>
		/// The runtime calls this, through the name in the Register attribute, when a managed
		/// subclass overrides the ActionName getter. The null check is not locked, so threads
		/// racing on first use may each create a delegate, but every such delegate targets the same
		/// method.
		/// </summary>
		private static Delegate GetGetActionNameHandler ()
		{
			if (cb_getActionName == null)
				cb_getActionName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetActionName);
			return cb_getActionName;
		}

		/// <summary>
		/// Java calls this when its getter dispatches to a managed override. DoNotTransfer is used
		/// because the native__this reference belongs to the Java caller and must not be released
		/// here.
		/// </summary>
		static IntPtr n_GetActionName (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to a Java string built from the managed result, which
			// Java receives as the method's return value.
			return JNIEnv.NewString (__this.ActionName);
		}

		/// <summary>
		/// Handler for the ActionName setter, with the same lazy caching as the getter's handler.
		/// </summary>
		private static Delegate GetSetActionName_Ljava_lang_String_Handler ()
		{
			if (cb_setActionName_Ljava_lang_String_ == null)
				cb_setActionName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetActionName_Ljava_lang_String_);
			return cb_setActionName_Ljava_lang_String_;
		}

		static void n_SetActionName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the argument reference to the Java caller. The ! does not stop
			// a null Java string from arriving here as null.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Assigning through the virtual property runs the managed override of the setter when
			// one exists.
			__this.ActionName = p0;
		}

		private static Delegate GetGetEndTimeHandler ()
		{
			if (cb_getEndTime == null)
				cb_getEndTime = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEndTime);
			return cb_getEndTime;
		}

		static IntPtr n_GetEndTime (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle creates a new local reference for the Date from the managed
			// property, or zero for null, and Java receives it as the result.
			return JNIEnv.ToLocalJniHandle (__this.EndTime);
		}

		private static Delegate GetGetNetworkRequestBeaconsHandler ()
		{
			if (cb_getNetworkRequestBeacons == null)
				cb_getNetworkRequestBeacons = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNetworkRequestBeacons);
			return cb_getNetworkRequestBeacons;
		}

		static IntPtr n_GetNetworkRequestBeacons (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed list from the property into a Java list local reference for the
			// caller.
			return global::Android.Runtime.JavaList<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord>.ToLocalJniHandle (__this.NetworkRequestBeacons);
		}

		private static Delegate GetGetPendingEventsHandler ()
		{
			if (cb_getPendingEvents == null)
				cb_getPendingEvents = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPendingEvents);
			return cb_getPendingEvents;
		}

		static int n_GetPendingEvents (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Int32 passes straight back to Java as a jint.
			return __this.PendingEvents;
		}

		private static Delegate GetSetPendingEvents_IHandler ()
		{
			if (cb_setPendingEvents_I == null)
				cb_setPendingEvents_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetPendingEvents_I);
			return cb_setPendingEvents_I;
		}

		static void n_SetPendingEvents_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The jint from Java arrives as an Int32 and is assigned through the virtual property.
			__this.PendingEvents = p0;
		}

		private static Delegate GetGetPreviousNetworkRequestFilterOptionHandler ()
		{
			if (cb_getPreviousNetworkRequestFilterOption == null)
				cb_getPreviousNetworkRequestFilterOption = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPreviousNetworkRequestFilterOption);
			return cb_getPreviousNetworkRequestFilterOption;
		}

		static IntPtr n_GetPreviousNetworkRequestFilterOption (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to the option from the managed getter, or a null
			// reference.
			return JNIEnv.ToLocalJniHandle (__this.PreviousNetworkRequestFilterOption);
		}

		private static Delegate GetSetPreviousNetworkRequestFilterOption_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_Handler ()
		{
			if (cb_setPreviousNetworkRequestFilterOption_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_ == null)
				cb_setPreviousNetworkRequestFilterOption_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPreviousNetworkRequestFilterOption_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_);
			return cb_setPreviousNetworkRequestFilterOption_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_;
		}

		static void n_SetPreviousNetworkRequestFilterOption_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming option reference without taking ownership, then hands it to the
			// virtual setter.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfigPageParams.NetworkRequestFilterOptions> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.PreviousNetworkRequestFilterOption = p0;
		}

		private static Delegate GetGetSettingsHandler ()
		{
			if (cb_getSettings == null)
				cb_getSettings = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSettings);
			return cb_getSettings;
		}

		static IntPtr n_GetSettings (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to the settings from the managed getter, or a null
			// reference.
			return JNIEnv.ToLocalJniHandle (__this.Settings);
		}

		private static Delegate GetSetSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_Handler ()
		{
			if (cb_setSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ == null)
				cb_setSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_);
			return cb_setSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_;
		}

		static void n_SetSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming settings reference without taking ownership and assigns it
			// through the virtual property.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Settings = p0;
		}

		private static Delegate GetGetUnfinishedRequestsHandler ()
		{
			if (cb_getUnfinishedRequests == null)
				cb_getUnfinishedRequests = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetUnfinishedRequests);
			return cb_getUnfinishedRequests;
		}

		static IntPtr n_GetUnfinishedRequests (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed list of unfinished requests into a Java list local reference.
			return global::Android.Runtime.JavaList<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord>.ToLocalJniHandle (__this.UnfinishedRequests);
		}

		private static Delegate GetAbortHandler ()
		{
			if (cb_abort == null)
				cb_abort = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Abort);
			return cb_abort;
		}

		static void n_Abort (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual Abort so a managed override runs. If that override calls
			// base.Abort, the Java method is called non-virtually rather than coming back here.
			__this.Abort ();
		}

		private static Delegate GetAbortedHandler ()
		{
			if (cb_aborted == null)
				cb_aborted = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Aborted);
			return cb_aborted;
		}

		static bool n_Aborted (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed override's answer; the runtime converts the bool to a jboolean
			// for Java.
			return __this.Aborted ();
		}

		private static Delegate GetAddNetworkBeacon_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_Handler ()
		{
			if (cb_addNetworkBeacon_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_ == null)
				cb_addNetworkBeacon_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddNetworkBeacon_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_);
			return cb_addNetworkBeacon_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_;
		}

		static void n_AddNetworkBeacon_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming builder without taking ownership before passing it to the virtual
			// method.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.Builder> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.AddNetworkBeacon (p0);
		}

		private static Delegate GetAddPendingEventHandler ()
		{
			if (cb_addPendingEvent == null)
				cb_addPendingEvent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_AddPendingEvent);
			return cb_addPendingEvent;
		}

		static void n_AddPendingEvent (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the parameterless call to the virtual AddPendingEvent.
			__this.AddPendingEvent ();
		}

		private static Delegate GetAddUnfinishedRequests_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_Handler ()
		{
			if (cb_addUnfinishedRequests_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_ == null)
				cb_addUnfinishedRequests_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddUnfinishedRequests_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_);
			return cb_addUnfinishedRequests_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_;
		}

		static void n_AddUnfinishedRequests_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.Builder> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the builder as AddNetworkBeacon's callback does and passes it to the virtual
			// AddUnfinishedRequests.
			__this.AddUnfinishedRequests (p0);
		}

		private static Delegate GetGetCustomMetricBeacon_Ljava_lang_String_Handler ()
		{
			if (cb_getCustomMetricBeacon_Ljava_lang_String_ == null)
				cb_getCustomMetricBeacon_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetCustomMetricBeacon_Ljava_lang_String_);
			return cb_getCustomMetricBeacon_Ljava_lang_String_;
		}

		static IntPtr n_GetCustomMetricBeacon_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Converts the name, calls the override, and returns a new local reference to the
			// metric beacon it produced.
			return JNIEnv.ToLocalJniHandle (__this.GetCustomMetricBeacon (p0));
		}

		private static Delegate GetGetCustomTimerBeacon_Ljava_lang_String_Handler ()
		{
			if (cb_getCustomTimerBeacon_Ljava_lang_String_ == null)
				cb_getCustomTimerBeacon_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetCustomTimerBeacon_Ljava_lang_String_);
			return cb_getCustomTimerBeacon_Ljava_lang_String_;
		}

		static IntPtr n_GetCustomTimerBeacon_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Same steps as the metric callback, returning a local reference to the timer beacon.
			return JNIEnv.ToLocalJniHandle (__this.GetCustomTimerBeacon (p0));
		}

		private static Delegate GetHasCustomMetric_Ljava_lang_String_Handler ()
		{
			if (cb_hasCustomMetric_Ljava_lang_String_ == null)
				cb_hasCustomMetric_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_HasCustomMetric_Ljava_lang_String_);
			return cb_hasCustomMetric_Ljava_lang_String_;
		}

		static bool n_HasCustomMetric_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// The override's bool result goes straight back to Java.
			return __this.HasCustomMetric (p0);
		}

		private static Delegate GetHasCustomTimer_Ljava_lang_String_Handler ()
		{
			if (cb_hasCustomTimer_Ljava_lang_String_ == null)
				cb_hasCustomTimer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_HasCustomTimer_Ljava_lang_String_);
			return cb_hasCustomTimer_Ljava_lang_String_;
		}

		static bool n_HasCustomTimer_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Converts the name and returns the override's bool answer for timers.
			return __this.HasCustomTimer (p0);
		}

		private static Delegate GetRemovePendingEvent_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Handler ()
		{
			if (cb_removePendingEvent_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_ == null)
				cb_removePendingEvent_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemovePendingEvent_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_);
			return cb_removePendingEvent_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_;
		}

		static void n_RemovePendingEvent_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming beacon as MPBeacon without taking ownership and passes it to the
			// virtual RemovePendingEvent.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.RemovePendingEvent (p0);
		}

		private static Delegate GetSetCustomMetricBeacon_Lcom_lorvetec_mpulse_core_beacons_MPApiCustomMetricBeacon_Handler ()
		{
			if (cb_setCustomMetricBeacon_Lcom_lorvetec_mpulse_core_beacons_MPApiCustomMetricBeacon_ == null)
				cb_setCustomMetricBeacon_Lcom_lorvetec_mpulse_core_beacons_MPApiCustomMetricBeacon_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCustomMetricBeacon_Lcom_lorvetec_mpulse_core_beacons_MPApiCustomMetricBeacon_);
			return cb_setCustomMetricBeacon_Lcom_lorvetec_mpulse_core_beacons_MPApiCustomMetricBeacon_;
		}

		static void n_SetCustomMetricBeacon_Lcom_lorvetec_mpulse_core_beacons_MPApiCustomMetricBeacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomMetricBeacon> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Hands the wrapped metric beacon to the virtual SetCustomMetricBeacon.
			__this.SetCustomMetricBeacon (p0);
		}

		private static Delegate GetSetCustomTimerBeacon_Lcom_lorvetec_mpulse_core_beacons_MPApiCustomTimerBeacon_Handler ()
		{
			if (cb_setCustomTimerBeacon_Lcom_lorvetec_mpulse_core_beacons_MPApiCustomTimerBeacon_ == null)
				cb_setCustomTimerBeacon_Lcom_lorvetec_mpulse_core_beacons_MPApiCustomTimerBeacon_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCustomTimerBeacon_Lcom_lorvetec_mpulse_core_beacons_MPApiCustomTimerBeacon_);
			return cb_setCustomTimerBeacon_Lcom_lorvetec_mpulse_core_beacons_MPApiCustomTimerBeacon_;
		}

		static void n_SetCustomTimerBeacon_Lcom_lorvetec_mpulse_core_beacons_MPApiCustomTimerBeacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Hands the wrapped timer beacon to the virtual SetCustomTimerBeacon.
			__this.SetCustomTimerBeacon (p0);
		}

		/// <summary>
		/// Handler for the one-argument Stop overload. It is cached separately from the
		/// two-argument one.
		/// </summary>
		private static Delegate GetStop_ZHandler ()
		{
			if (cb_stop_Z == null)
				cb_stop_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_Stop_Z);
			return cb_stop_Z;
		}

		static void n_Stop_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the flag to the one-argument virtual Stop.
			__this.Stop (p0);
		}

		private static Delegate GetStop_ZLjava_util_Date_Handler ()
		{
			if (cb_stop_ZLjava_util_Date_ == null)
				cb_stop_ZLjava_util_Date_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZL_V) n_Stop_ZLjava_util_Date_);
			return cb_stop_ZLjava_util_Date_;
		}

		/// <summary>
		/// The flag arrives as a managed bool. The Date arrives as a handle that is wrapped without
		/// taking ownership.
		/// </summary>
		static void n_Stop_ZLjava_util_Date_ (IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// Calls the two-argument virtual Stop; the ! does not stop a null Date from Java
			// reaching it as null.
			__this.Stop (p0, p1);
		}

		private static Delegate GetStoppedHandler ()
		{
			if (cb_stopped == null)
				cb_stopped = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Stopped);
			return cb_stopped;
		}

		static bool n_Stopped (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPApiActionBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed override's stopped state to Java.
			return __this.Stopped ();
		}

	}
}
