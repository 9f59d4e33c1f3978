/*
 * Exposes the Java enum com/lorvetec/mpulse/android/network/MPNetworkErrorType to managed code
 * through JNI: every value and result lives on the Java side, and this class holds only a handle
 * to it. All calls go through the single static _members table, which resolves fields and methods
 * by name plus JNI signature. Static properties read the enum constants, instance properties
 * invoke the Java getters, and static methods pass a Throwable, Exception or string to Java and
 * wrap the object it returns. No managed state is cached between calls, so each property read or
 * method call goes into Java again.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Lorvetec.Mpulse.Android.Network {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.android.network']/class[@name='MPNetworkErrorType']"
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/android/network/MPNetworkErrorType", DoNotGenerateAcw=true)]
	public sealed class MPNetworkErrorType : global::Java.Lang.Enum {
		/// <summary>
		/// Keyed by the JNI class name. Every field and method lookup below resolves through this
		/// table, so a mismatch with the Java class name leaves all members unresolvable.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/android/network/MPNetworkErrorType", typeof (MPNetworkErrorType));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.android.network']/class[@name='MPNetworkErrorType']/field[@name='CONNECTION_REFUSED']"
		[Register ("CONNECTION_REFUSED")]
		public static global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType ConnectionRefused {
			get {
				// Reads the static field by name and type descriptor on every access, then wraps
				// the returned local reference. TransferLocalRef gives that reference to the
				// wrapper, which becomes responsible for releasing it.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType> (_members.StaticFields.GetObjectValue ("CONNECTION_REFUSED.Lcom/lorvetec/mpulse/android/network/MPNetworkErrorType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.android.network']/class[@name='MPNetworkErrorType']/field[@name='CONNECT_TIMEOUT']"
		[Register ("CONNECT_TIMEOUT")]
		public static global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType ConnectTimeout {
			get {
				// The text after the dot is the field's JNI type descriptor. If the Java field's
				// type changes, this string must change with it, or the lookup fails.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType> (_members.StaticFields.GetObjectValue ("CONNECT_TIMEOUT.Lcom/lorvetec/mpulse/android/network/MPNetworkErrorType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.android.network']/class[@name='MPNetworkErrorType']/field[@name='HOST_UNREACHABLE']"
		[Register ("HOST_UNREACHABLE")]
		public static global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType HostUnreachable {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType> (_members.StaticFields.GetObjectValue ("HOST_UNREACHABLE.Lcom/lorvetec/mpulse/android/network/MPNetworkErrorType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.android.network']/class[@name='MPNetworkErrorType']/field[@name='NETWORK_UNREACHABLE']"
		[Register ("NETWORK_UNREACHABLE")]
		public static global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType NetworkUnreachable {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType> (_members.StaticFields.GetObjectValue ("NETWORK_UNREACHABLE.Lcom/lorvetec/mpulse/android/network/MPNetworkErrorType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.android.network']/class[@name='MPNetworkErrorType']/field[@name='SOCKET_TIMEOUT']"
		[Register ("SOCKET_TIMEOUT")]
		public static global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType SocketTimeout {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType> (_members.StaticFields.GetObjectValue ("SOCKET_TIMEOUT.Lcom/lorvetec/mpulse/android/network/MPNetworkErrorType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.android.network']/class[@name='MPNetworkErrorType']/field[@name='UNKNOWN']"
		[Register ("UNKNOWN")]
		public static global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType Unknown {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType> (_members.StaticFields.GetObjectValue ("UNKNOWN.Lcom/lorvetec/mpulse/android/network/MPNetworkErrorType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The Java class handle for this type. The new modifier hides the inherited class_ref, so
		/// code that uses MPNetworkErrorType gets this class rather than java.lang.Enum.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives the runtime this class's member table, so calls made on an instance resolve
			// against MPNetworkErrorType rather than a base class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Together with ThresholdType below, this identifies this class to the base wrapper's
			// JNI dispatch. Both come from _members, so they cannot point at different classes.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java reference is wrapped, as GetObject does throughout this class; transfer
		/// states whether the wrapper takes ownership of the reference. Because it is internal,
		/// code outside the assembly cannot create new values of this enum.
		/// </summary>
		internal MPNetworkErrorType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.network']/class[@name='MPNetworkErrorType']/method[@name='getErrorCode' and count(parameter)=0]"
		public unsafe int ErrorCode {
			[Register ("getErrorCode", "()I", "")]
			get {
				// The int comes straight from the Java getter with no mapping on this side. It is
				// dispatched on the Java object, so the constant's own Java implementation decides
				// the value.
				return _members.InstanceMethods.InvokeAbstractInt32Method ("getErrorCode.()I", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.network']/class[@name='MPNetworkErrorType']/method[@name='getErrorStrings' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<global::Java.Util.Regex.Pattern> ErrorStrings {
			[Register ("getErrorStrings", "()Ljava/util/ArrayList;", "")]
			get {
				// The Java getter returns an ArrayList of Pattern. Its local reference is wrapped
				// as an IList, and the wrapper takes ownership of the reference.
				return global::Android.Runtime.JavaList<global::Java.Util.Regex.Pattern>.FromJniHandle (_members.InstanceMethods.InvokeAbstractObjectMethod ("getErrorStrings.()Ljava/util/ArrayList;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.network']/class[@name='MPNetworkErrorType']/method[@name='getExceptionClass' and count(parameter)=0]"
		public unsafe global::Java.Lang.Class ExceptionClass {
			[Register ("getExceptionClass", "()Ljava/lang/Class;", "")]
			get {
				// Returns whatever Class object the Java getter reports for this constant. A null
				// result from Java gives a null wrapper.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (_members.InstanceMethods.InvokeAbstractObjectMethod ("getExceptionClass.()Ljava/lang/Class;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.network']/class[@name='MPNetworkErrorType']/method[@name='findErrorTypeOnStack' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
		[Register ("findErrorTypeOnStack", "(Ljava/lang/Throwable;)Lcom/lorvetec/mpulse/android/network/MPNetworkErrorType;", "")]
		public static unsafe global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType FindErrorTypeOnStack (global::Java.Lang.Throwable p0)
		{
			try {
				// A single JNI argument slot is allocated on the stack, so nothing has to be freed
				// after the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Throwable is sent as a Java null reference instead of failing here; what
				// happens then is up to the Java method.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) p0).Handle);
				// The string combines the method name and its JNI signature, and both must match
				// the Java declaration exactly.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("findErrorTypeOnStack.(Ljava/lang/Throwable;)Lcom/lorvetec/mpulse/android/network/MPNetworkErrorType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps p0's wrapper reachable until the Java call returns. Without this, the
				// wrapper could be collected during the call and its handle released while Java
				// still uses it.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.network']/class[@name='MPNetworkErrorType']/method[@name='findThrowableWithIdentifiableErrorMessage' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
		[Register ("findThrowableWithIdentifiableErrorMessage", "(Ljava/lang/Throwable;)Ljava/lang/Throwable;", "")]
		public static unsafe global::Java.Lang.Throwable FindThrowableWithIdentifiableErrorMessage (global::Java.Lang.Throwable p0)
		{
			// The argument is passed the same way as in FindErrorTypeOnStack, but this method
			// returns a Throwable rather than an error type.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("findThrowableWithIdentifiableErrorMessage.(Ljava/lang/Throwable;)Ljava/lang/Throwable;", __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Same reason as in FindErrorTypeOnStack: p0 must stay alive until Java is
				// finished with its handle.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.network']/class[@name='MPNetworkErrorType']/method[@name='getNetworkErrorTypeFor' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
		[Register ("getNetworkErrorTypeFor", "(Ljava/lang/Exception;)Lcom/lorvetec/mpulse/android/network/MPNetworkErrorType;", "")]
		public static unsafe global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType GetNetworkErrorTypeFor (global::Java.Lang.Exception p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast to Throwable is made only to read Handle. Java still receives the
				// object as a java.lang.Exception, as the signature string declares.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getNetworkErrorTypeFor.(Ljava/lang/Exception;)Lcom/lorvetec/mpulse/android/network/MPNetworkErrorType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps p0 reachable for the length of the JNI call.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.network']/class[@name='MPNetworkErrorType']/method[@name='getNetworkErrorTypeForCause' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getNetworkErrorTypeForCause", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/android/network/MPNetworkErrorType;", "")]
		public static unsafe global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType GetNetworkErrorTypeForCause (string p0)
		{
			// Creates a Java string as a local reference that this method owns and must delete.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getNetworkErrorTypeForCause.(Ljava/lang/String;)Lcom/lorvetec/mpulse/android/network/MPNetworkErrorType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the string's local reference whether the call returned or threw. The
				// result has already been wrapped, so it does not depend on this string.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.network']/class[@name='MPNetworkErrorType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/android/network/MPNetworkErrorType;", "")]
		public static unsafe global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType ValueOf (string p0)
		{
			// As with any Java enum, valueOf matches constant names exactly: "UNKNOWN" resolves to
			// Unknown, but "Unknown" does not. A name that matches nothing makes Java throw an
			// IllegalArgumentException.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/lorvetec/mpulse/android/network/MPNetworkErrorType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The temporary Java string is released on every path, including when valueOf
				// throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.network']/class[@name='MPNetworkErrorType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/lorvetec/mpulse/android/network/MPNetworkErrorType;", "")]
		public static unsafe global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType[] Values ()
		{
			// Java's values() returns a new array of the constants in declaration order. GetArray
			// builds a managed array of wrappers from it and takes ownership of the local
			// reference.
			return (MPNetworkErrorType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/lorvetec/mpulse/android/network/MPNetworkErrorType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Lorvetec.Mpulse.Android.Network.MPNetworkErrorType));
		}
	}
}
