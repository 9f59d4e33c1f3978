/*
 * Mirrors two Java enums as sealed .NET classes whose instances always come from Java and are
 * never built in managed code. Each constant property reads its Java static field on every access.
 * Each lookup method forwards its argument to a static Java method and wraps the object that comes
 * back. Every call goes through the class's own static _members descriptor, which resolves fields
 * and methods by name plus JNI signature. String arguments become temporary Java strings that are
 * freed in a finally block, and each returned local reference is handed to a wrapper or string
 * converter that takes ownership of it.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Com.Lorvetec.Mpulse.Core.Beacons.Collector {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconEventType']"
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/beacons/collector/BeaconEventType", DoNotGenerateAcw=true)]
	public sealed partial class BeaconEventType : global::Java.Lang.Enum {
		/// <summary>
		/// JNI handle of the Java enum class as resolved by _members; ThresholdClass reports the
		/// same handle.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared descriptor to the Java.Lang.Object base. It is hidden from debugger and
		/// editor listings because callers never need it directly.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This property and ThresholdType name the Java class and the managed type this wrapper
		/// targets, so the runtime can compare them with the real types of a given instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor, and it is internal, so a wrapper is made only around a Java object
		/// that already exists. transfer decides whether the wrapper takes over the passed
		/// reference; .NET code cannot create new enum constants.
		/// </summary>
		internal BeaconEventType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconEventType']/field[@name='CLICK']"
		[Register ("CLICK")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType Click {
			// Reads the Java static field on every access instead of caching it. The lookup key is
			// the field name, a dot, then the field's JNI type descriptor. GetObject takes
			// ownership of the returned local reference and gives back a managed wrapper.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType> (_members.StaticFields.GetObjectValue ("CLICK.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconEventType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconEventType']/field[@name='LOG']"
		[Register ("LOG")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType Log {
			// Same pattern as Click but with a different field name. A typo in the key string
			// surfaces only at run time, when the field lookup is made.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType> (_members.StaticFields.GetObjectValue ("LOG.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconEventType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconEventType']/field[@name='NETWORK']"
		[Register ("NETWORK")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType Network {
			// Reads the NETWORK static field fresh each time, as the other constant getters do.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType> (_members.StaticFields.GetObjectValue ("NETWORK.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconEventType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconEventType']/field[@name='UNKNOWN']"
		[Register ("UNKNOWN")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType Unknown {
			// Reads the UNKNOWN static field; which Java constant the lookup methods below fall
			// back to, if any, is decided on the Java side.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType> (_members.StaticFields.GetObjectValue ("UNKNOWN.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconEventType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconEventType']/method[@name='getIndex' and count(parameter)=0]"
		public unsafe int Index {
			// The attribute sits on the getter because the Java member is a method, getIndex, that
			// takes no parameters and returns an int (descriptor ()I).
			[Register ("getIndex", "()I", "")]
			get {
				// Dispatches through the Java object's virtual method table, so the value is
				// whatever this Java constant's getIndex returns.
				return _members.InstanceMethods.InvokeAbstractInt32Method ("getIndex.()I", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconEventType']/method[@name='getName' and count(parameter)=0]"
		public unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "")]
			get {
				// Gets a local reference to a Java string. GetString copies it into a .NET string
				// and, because of TransferLocalRef, releases the local reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getName.()Ljava/lang/String;", this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconEventType']/method[@name='fromIndex' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromIndex", "(I)Lcom/lorvetec/mpulse/core/beacons/collector/BeaconEventType;", "")]
		public static unsafe global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType FromIndex (int p0)
		{
			// A single stack slot holds the one int argument and lives only for the duration of
			// this call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Calls the static Java lookup. The mapping from number to constant, and the result
			// for a number with no match, are decided by the Java method; a Java exception thrown
			// there reaches the caller as a managed exception.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("fromIndex.(I)Lcom/lorvetec/mpulse/core/beacons/collector/BeaconEventType;", __args);
			// GetObject takes ownership of the returned local reference and wraps it as a
			// BeaconEventType.
			return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconEventType']/method[@name='fromName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromName", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/beacons/collector/BeaconEventType;", "")]
		public static unsafe global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType FromName (string? p0)
		{
			// Makes a Java copy of the string and holds it as a JNI local reference that this
			// method must free.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			// The try is there so the finally below releases the temporary string even when the
			// Java call throws.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromName.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/beacons/collector/BeaconEventType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Without this release, the temporary reference would stay in the thread's local
				// reference table after the call.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconEventType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/beacons/collector/BeaconEventType;", "")]
		public static unsafe global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType ValueOf (string? p0)
		{
			// The Java enum valueOf matches the constant name exactly. For example,
			// ValueOf("CLICK") gives Click, while ValueOf("click") makes Java throw an
			// IllegalArgumentException, which reaches the caller as a managed exception.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Unlike FromName, this calls the standard enum method, so only the Java constant
				// names themselves are accepted.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/beacons/collector/BeaconEventType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Freed whether or not valueOf threw.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconEventType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/lorvetec/mpulse/core/beacons/collector/BeaconEventType;", "")]
		public static unsafe global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType[] Values ()
		{
			// Java values() returns the constants in declaration order. GetArray converts that
			// Java array into a newly built managed array of wrappers and, through
			// TransferLocalRef, releases the array's local reference.
			return (global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/lorvetec/mpulse/core/beacons/collector/BeaconEventType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType));
		}

		/// <summary>
		/// Built once by the static initializer and shared by every member above. Its class name
		/// string has to match the Java class for any field or method lookup to resolve.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/beacons/collector/BeaconEventType", typeof (BeaconEventType));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']"
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/beacons/collector/BeaconType", DoNotGenerateAcw=true)]
	public sealed partial class BeaconType : global::Java.Lang.Enum {
		/// <summary>
		/// Uses the same layout as BeaconEventType, with its own _members: class handle, descriptor
		/// properties, constant getters, instance getters and static lookups.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands this class's descriptor to the Java.Lang.Object base; it is hidden because callers
		/// have no direct use for it.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This property and ThresholdType let the runtime compare this wrapper's target types with
		/// an instance's real Java class and managed type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so a BeaconType wrapper exists only around a Java constant that is already
		/// there; transfer says who owns the passed reference.
		/// </summary>
		internal BeaconType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/field[@name='API']"
		[Register ("API")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType Api {
			// Each constant getter reads its Java static field fresh on every call. The key joins
			// the field name and the BeaconType JNI descriptor.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (_members.StaticFields.GetObjectValue ("API.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/field[@name='API_CUSTOM_METRIC']"
		[Register ("API_CUSTOM_METRIC")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType ApiCustomMetric {
			// Java names with underscores map to PascalCase properties, but the key keeps the Java
			// spelling, API_CUSTOM_METRIC.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (_members.StaticFields.GetObjectValue ("API_CUSTOM_METRIC.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/field[@name='API_CUSTOM_TIMER']"
		[Register ("API_CUSTOM_TIMER")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType ApiCustomTimer {
			// Reads API_CUSTOM_TIMER, again with no caching between calls.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (_members.StaticFields.GetObjectValue ("API_CUSTOM_TIMER.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/field[@name='API_NETWORK_REQUEST']"
		[Register ("API_NETWORK_REQUEST")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType ApiNetworkRequest {
			// The same pattern for API_NETWORK_REQUEST.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (_members.StaticFields.GetObjectValue ("API_NETWORK_REQUEST.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/field[@name='APP_ACTION']"
		[Register ("APP_ACTION")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType AppAction {
			// Reads APP_ACTION; GetObject takes ownership of the local reference that the field
			// read returns.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (_members.StaticFields.GetObjectValue ("APP_ACTION.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/field[@name='APP_ERROR']"
		[Register ("APP_ERROR")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType AppError {
			// Reads APP_ERROR from the Java class.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (_members.StaticFields.GetObjectValue ("APP_ERROR.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/field[@name='APP_INACTIVE']"
		[Register ("APP_INACTIVE")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType AppInactive {
			// Reads APP_INACTIVE from the Java class.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (_members.StaticFields.GetObjectValue ("APP_INACTIVE.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/field[@name='APP_LAUNCH']"
		[Register ("APP_LAUNCH")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType AppLaunch {
			// Reads APP_LAUNCH from the Java class.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (_members.StaticFields.GetObjectValue ("APP_LAUNCH.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/field[@name='BATCH']"
		[Register ("BATCH")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType Batch {
			// Reads BATCH from the Java class.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (_members.StaticFields.GetObjectValue ("BATCH.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/field[@name='CLICK']"
		[Register ("CLICK")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType Click {
			// This is not BeaconEventType.Click: it reads a field of a different Java class and
			// yields a BeaconType, so the two cannot be swapped for each other.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (_members.StaticFields.GetObjectValue ("CLICK.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/field[@name='MANUAL']"
		[Register ("MANUAL")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType Manual {
			// Reads MANUAL from the Java class.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (_members.StaticFields.GetObjectValue ("MANUAL.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/field[@name='PAGE_VIEW']"
		[Register ("PAGE_VIEW")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType PageView {
			// Reads PAGE_VIEW from the Java class.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (_members.StaticFields.GetObjectValue ("PAGE_VIEW.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/field[@name='SPA']"
		[Register ("SPA")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType Spa {
			// Reads SPA, which is a separate Java constant from SPA_HARD below.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (_members.StaticFields.GetObjectValue ("SPA.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/field[@name='SPA_HARD']"
		[Register ("SPA_HARD")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType SpaHard {
			// Reads SPA_HARD from the Java class.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (_members.StaticFields.GetObjectValue ("SPA_HARD.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/field[@name='XHR']"
		[Register ("XHR")]
		public static global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType Xhr {
			// The last constant property. A Java constant without a property here can still be
			// reached through Values(), GetTypeForNumber or ValueOf.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (_members.StaticFields.GetObjectValue ("XHR.Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/method[@name='getIndex' and count(parameter)=0]"
		public unsafe int Index {
			// The Java member is getIndex with no parameters and an int result, so the attribute
			// goes on the getter.
			[Register ("getIndex", "()I", "")]
			get {
				// Virtual call on the Java constant, so the result is whatever that constant's
				// getIndex returns.
				return _members.InstanceMethods.InvokeAbstractInt32Method ("getIndex.()I", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/method[@name='getType' and count(parameter)=0]"
		public unsafe string Type {
			// The Java member is getType, which returns a Java string.
			[Register ("getType", "()Ljava/lang/String;", "")]
			get {
				// The returned local reference is passed straight to GetString, which copies the
				// text and releases the reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getType.()Ljava/lang/String;", this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/method[@name='getTypeForNumber' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getTypeForNumber", "(I)Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;", "")]
		public static unsafe global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType GetTypeForNumber (int p0)
		{
			// One stack slot carries the single int argument to Java.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The Java method decides which constant a number maps to and what happens when no
			// constant has that number; Java exceptions reach the caller as managed exceptions.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getTypeForNumber.(I)Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;", __args);
			// Wraps the returned reference, with GetObject taking ownership of it.
			return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;", "")]
		public static unsafe global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType ValueOf (string? p0)
		{
			// Temporary Java copy of the name, held as a local reference and released in the
			// finally block.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The standard enum valueOf accepts only exact constant names, such as
				// "PAGE_VIEW"; any other name makes Java throw.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when valueOf throws, so the temporary string reference is not left
				// behind.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;", "")]
		public static unsafe global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType[] Values ()
		{
			// Returns the constants in Java declaration order, wrapped in a newly built managed
			// array; TransferLocalRef releases the Java array's local reference after the copy.
			return (global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType));
		}

		/// <summary>
		/// Static descriptor that binds this managed type to its JNI class name. It is built once
		/// and shared by every BeaconType member.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/beacons/collector/BeaconType", typeof (BeaconType));
	}
}
