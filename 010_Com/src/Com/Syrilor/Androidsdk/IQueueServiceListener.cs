/*
 * Bridges a Java service listener interface with a failure callback (a string and an int) and a
 * success callback (three strings and an int) in both directions. `IQueueServiceListenerInvoker`
 * wraps a Java object that implements the interface so managed code can call it through cached
 * method IDs. Its static `n_` methods receive calls coming from Java, convert the string handles
 * and forward them to the managed implementation. `IQueueServiceListenerImplementor` exposes the
 * callbacks to Java and raises `OnFailureHandler` or `OnSuccessHandler` with `FailureEventArgs` or
 * `SuccessEventArgs`.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Syrilor.Androidsdk {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syrilor.androidsdk']/interface[@name='QueueServiceListener']"
	[Register ("com/syrilor/androidsdk/QueueServiceListener", "", "Com.Syrilor.Androidsdk.IQueueServiceListenerInvoker")]
	internal interface IQueueServiceListener : global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/interface[@name='QueueServiceListener']/method[@name='onFailure' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("onFailure", "(Ljava/lang/String;I)V", "GetOnFailure_Ljava_lang_String_IHandler:Com.Syrilor.Androidsdk.IQueueServiceListenerInvoker, SyriLor")]
		void OnFailure (string p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/interface[@name='QueueServiceListener']/method[@name='onSuccess' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String']]"
		[Register ("onSuccess", "(Ljava/lang/String;Ljava/lang/String;ILjava/lang/String;)V", "GetOnSuccess_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_Handler:Com.Syrilor.Androidsdk.IQueueServiceListenerInvoker, SyriLor")]
		void OnSuccess (string p0, string p1, int p2, string p3);
	}

	/// <summary>
	/// Wraps existing Java implementations of the service listener. The interface is internal, so
	/// only code in this assembly uses these types.
	/// </summary>
	[global::Android.Runtime.Register ("com/syrilor/androidsdk/QueueServiceListener", DoNotGenerateAcw=true)]
	internal class IQueueServiceListenerInvoker : global::Java.Lang.Object, global::Com.Syrilor.Androidsdk.IQueueServiceListener {

		/// <summary>
		/// Keyed on the interface's JNI name and used by Validate to check incoming handles.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/syrilor/androidsdk/QueueServiceListener", typeof (IQueueServiceListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the wrapped object's concrete class, held in `class_ref`, as the threshold.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// A global reference to the wrapped object's class. It is owned by this instance, created
		/// in the constructor and deleted in Dispose.
		/// </summary>
		IntPtr class_ref;

		public static new global::Com.Syrilor.Androidsdk.IQueueServiceListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.IQueueServiceListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle, and throws InvalidCastException if
		/// the Java object does not implement the service listener.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.syrilor.androidsdk.QueueServiceListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete makes a repeated Dispose skip the global-reference release.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IQueueServiceListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Turns the local class reference into a global one that lasts for the wrapper's
			// lifetime, and then frees the local reference.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// A static delegate that is created once and shared by every instance. Holding it in a
		/// static field keeps it reachable for native callers.
		/// </summary>
		static Delegate cb_onFailure_Ljava_lang_String_I;
		IntPtr id_onFailure_Ljava_lang_String_I;
		static Delegate GetOnFailure_Ljava_lang_String_IHandler ()
		{
			if (cb_onFailure_Ljava_lang_String_I == null)
				cb_onFailure_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_OnFailure_Ljava_lang_String_I);
			return cb_onFailure_Ljava_lang_String_I;
		}

		/// <summary>
		/// The `int` arrives as a plain value and needs no conversion. Only the string handle is
		/// read, without taking ownership.
		/// </summary>
		static void n_OnFailure_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Syrilor.Androidsdk.IQueueServiceListener __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.IQueueServiceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnFailure (p0, p1);
		}

		/// <summary>
		/// Resolves the method ID on first use. The Java string for `p0` exists only for this call
		/// and is deleted right after it.
		/// </summary>
		public unsafe void OnFailure (string p0, int p1)
		{
			if (id_onFailure_Ljava_lang_String_I == IntPtr.Zero)
				id_onFailure_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "onFailure", "(Ljava/lang/String;I)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			// The int goes into its argument slot directly. No JNI reference is created for it, so
			// there is nothing to release.
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onFailure_Ljava_lang_String_I, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_onSuccess_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_;
		IntPtr id_onSuccess_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_;
		/// <summary>
		/// Builds the six-parameter native delegate once: the environment, `this`, three string
		/// handles and the int in its original position.
		/// </summary>
		static Delegate GetOnSuccess_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_Handler ()
		{
			if (cb_onSuccess_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_ == null)
				cb_onSuccess_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, IntPtr>) n_OnSuccess_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_);
			return cb_onSuccess_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_;
		}

		/// <summary>
		/// Each of the three string handles is converted to a managed string. Any null handle
		/// yields a null string. `p2` is passed through unchanged.
		/// </summary>
		static void n_OnSuccess_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, IntPtr native_p3)
		{
			global::Com.Syrilor.Androidsdk.IQueueServiceListener __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.IQueueServiceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.OnSuccess (p0, p1, p2, p3);
		}

		/// <summary>
		/// Argument order follows the Java signature. For example, `OnSuccess("a", "b", 3, "c")`
		/// fills four slots, with the strings at indexes 0, 1 and 3 and the int at index 2. The
		/// three local string references are deleted after the call.
		/// </summary>
		public unsafe void OnSuccess (string p0, string p1, int p2, string p3)
		{
			if (id_onSuccess_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_ == IntPtr.Zero)
				id_onSuccess_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onSuccess", "(Ljava/lang/String;Ljava/lang/String;ILjava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (native_p3);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onSuccess_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p3);
		}
	}

	/// <summary>
	/// Holds the failure callback's string and int for `OnFailureHandler` subscribers. The values
	/// are fixed at construction.
	/// </summary>
	public class FailureEventArgs : global::System.EventArgs {

		public FailureEventArgs (string p0, int p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
		string p0;
		public string P0 {
			get { return p0; }
		}

		int p1;
		public int P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// Holds all four success arguments in their original order for `OnSuccessHandler` subscribers.
	/// </summary>
	public class SuccessEventArgs : global::System.EventArgs {

		public SuccessEventArgs (string p0, string p1, int p2, string p3)
		{
			this.p0 = p0;
			this.p1 = p1;
			this.p2 = p2;
			this.p3 = p3;
		}
		string p0;
		public string P0 {
			get { return p0; }
		}

		string p1;
		public string P1 {
			get { return p1; }
		}

		int p2;
		public int P2 {
			get { return p2; }
		}

		string p3;
		public string P3 {
			get { return p3; }
		}
	}

	/// <summary>
	/// Registered under its own Java name so that an instance can be passed to Java as a service
	/// listener.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/syrilor/androidsdk/QueueServiceListenerImplementor")]
	sealed class IQueueServiceListenerImplementor : global::Java.Lang.Object, global::Com.Syrilor.Androidsdk.IQueueServiceListener {
		object sender;

		/// <summary>
		/// Creates and constructs the Java object in two steps around the base call, then stores
		/// the sender that is used for every event raised.
		/// </summary>
		public IQueueServiceListenerImplementor (object sender)
			: base (
				 global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/syrilor/androidsdk/QueueServiceListenerImplementor", "()V"),
				 JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}
		/// <summary>
		/// When this field is null, the failure callback returns without doing anything.
		/// </summary>
		public global::System.EventHandler<FailureEventArgs> OnFailureHandler;
		public void OnFailure (string p0, int p1)
		{
			// Reads the delegate into a local once, so the null check and the invocation use the
			// same value.
			var handler = OnFailureHandler;
			if (handler != null)
				handler (this.sender, new FailureEventArgs (p0, p1));
		}

		public global::System.EventHandler<SuccessEventArgs> OnSuccessHandler;
		public void OnSuccess (string p0, string p1, int p2, string p3)
		{
			var handler = OnSuccessHandler;
			if (handler != null)
				handler (this.sender, new SuccessEventArgs (p0, p1, p2, p3));
		}

		/// <summary>
		/// Returns true only when neither the failure handler nor the success handler has a
		/// subscriber.
		/// </summary>
		internal static bool __IsEmpty (IQueueServiceListenerImplementor value)
		{
			return value.OnFailureHandler == null && value.OnSuccessHandler == null;
		}
	}
}
