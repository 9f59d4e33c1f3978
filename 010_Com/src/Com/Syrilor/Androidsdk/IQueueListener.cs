/*
 * Bridges a Java queue listener interface with five callbacks, for an error, queue disabled,
 * service unavailable, queue passed and queue view about to open, in both directions.
 * `IQueueListenerInvoker` wraps a Java object that implements the interface so managed code can
 * call it. Each of its static `n_` methods receives a call coming from Java and forwards it to the
 * managed implementation that is registered for the Java object. `IQueueListenerImplementor` is a
 * Java-visible object that turns each callback into a C# `EventHandler` invocation with a stored
 * sender. The two EventArgs classes carry the callback arguments to those handlers.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Syrilor.Androidsdk {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syrilor.androidsdk']/interface[@name='QueueListener']"
	[Register ("com/syrilor/androidsdk/QueueListener", "", "Com.Syrilor.Androidsdk.IQueueListenerInvoker")]
	public interface IQueueListener : global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/interface[@name='QueueListener']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='com.syrilor.androidsdk.Error'] and parameter[2][@type='java.lang.String']]"
		[Register ("onError", "(Lcom/syrilor/androidsdk/Error;Ljava/lang/String;)V", "GetOnError_Lcom_syrilor_androidsdk_Error_Ljava_lang_String_Handler:Com.Syrilor.Androidsdk.IQueueListenerInvoker, SyriLor")]
		void OnError (global::Com.Syrilor.Androidsdk.Error p0, string p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/interface[@name='QueueListener']/method[@name='onQueueDisabled' and count(parameter)=0]"
		[Register ("onQueueDisabled", "()V", "GetOnQueueDisabledHandler:Com.Syrilor.Androidsdk.IQueueListenerInvoker, SyriLor")]
		void OnQueueDisabled ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/interface[@name='QueueListener']/method[@name='onSyriLorUnavailable' and count(parameter)=0]"
		[Register ("onSyriLorUnavailable", "()V", "GetOnSyriLorUnavailableHandler:Com.Syrilor.Androidsdk.IQueueListenerInvoker, SyriLor")]
		void OnSyriLorUnavailable ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/interface[@name='QueueListener']/method[@name='onQueuePassed' and count(parameter)=1 and parameter[1][@type='com.syrilor.androidsdk.QueuePassedInfo']]"
		[Register ("onQueuePassed", "(Lcom/syrilor/androidsdk/QueuePassedInfo;)V", "GetOnQueuePassed_Lcom_syrilor_androidsdk_QueuePassedInfo_Handler:Com.Syrilor.Androidsdk.IQueueListenerInvoker, SyriLor")]
		void OnQueuePassed (global::Com.Syrilor.Androidsdk.QueuePassedInfo p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/interface[@name='QueueListener']/method[@name='onQueueViewWillOpen' and count(parameter)=0]"
		[Register ("onQueueViewWillOpen", "()V", "GetOnQueueViewWillOpenHandler:Com.Syrilor.Androidsdk.IQueueListenerInvoker, SyriLor")]
		void OnQueueViewWillOpen ();
	}

	/// <summary>
	/// DoNotGenerateAcw marks this type as a wrapper for Java objects that already implement the
	/// interface, so no Java class is created for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/syrilor/androidsdk/QueueListener", DoNotGenerateAcw=true)]
	internal class IQueueListenerInvoker : global::Java.Lang.Object, global::Com.Syrilor.Androidsdk.IQueueListener {

		/// <summary>
		/// Keyed on the interface's JNI name. Its class handle is used only to validate incoming
		/// handles, not to look up methods.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/syrilor/androidsdk/QueueListener", typeof (IQueueListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the wrapped object's concrete class rather than the interface, so the threshold
		/// matches the real Java type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// A global reference to the wrapped object's runtime class. It is created in the
		/// constructor and deleted in Dispose, and every outgoing method ID is resolved against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the existing managed peer for `handle`, or creates one. The `new` modifier hides
		/// the base GetObject.
		/// </summary>
		public static new global::Com.Syrilor.Androidsdk.IQueueListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.IQueueListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument, so a handle whose object does not implement
		/// the interface throws InvalidCastException before any wrapping takes place.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.syrilor.androidsdk.QueueListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference once and then zeroes it, so a second Dispose
			// skips the delete. The base class then releases the object handle.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IQueueListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global reference so it can be reused across calls, and
			// then the local one is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The callback delegate is static and shared by every instance. It is built once, on the
		/// first request, and because the static field holds it, the delegate stays alive while
		/// native code can call it.
		/// </summary>
		static Delegate cb_onError_Lcom_syrilor_androidsdk_Error_Ljava_lang_String_;
		/// <summary>
		/// A per-instance cache of the Java method ID. It stays zero until the first outgoing
		/// `OnError` call resolves it.
		/// </summary>
		IntPtr id_onError_Lcom_syrilor_androidsdk_Error_Ljava_lang_String_;
		/// <summary>
		/// The runtime finds this method through the connector string in the interface's Register
		/// attribute and binds the returned delegate to the Java native method.
		/// </summary>
		static Delegate GetOnError_Lcom_syrilor_androidsdk_Error_Ljava_lang_String_Handler ()
		{
			if (cb_onError_Lcom_syrilor_androidsdk_Error_Ljava_lang_String_ == null)
				cb_onError_Lcom_syrilor_androidsdk_Error_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_syrilor_androidsdk_Error_Ljava_lang_String_);
			return cb_onError_Lcom_syrilor_androidsdk_Error_Ljava_lang_String_;
		}

		/// <summary>
		/// This is the Java-to-managed path. The object and argument references belong to the Java
		/// caller's frame, so DoNotTransfer leaves them unreleased. A null string handle becomes a
		/// null `p1`.
		/// </summary>
		static void n_OnError_Lcom_syrilor_androidsdk_Error_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syrilor.Androidsdk.IQueueListener __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.IQueueListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syrilor.Androidsdk.Error p0 = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.Error> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0, p1);
		}

		/// <summary>
		/// This is the managed-to-Java path. The method ID is resolved on first use, a null `p0` is
		/// passed as a null Java reference, and the Java string created for `p1` is deleted after
		/// the call.
		/// </summary>
		public unsafe void OnError (global::Com.Syrilor.Androidsdk.Error p0, string p1)
		{
			if (id_onError_Lcom_syrilor_androidsdk_Error_Ljava_lang_String_ == IntPtr.Zero)
				id_onError_Lcom_syrilor_androidsdk_Error_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/syrilor/androidsdk/Error;Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onError_Lcom_syrilor_androidsdk_Error_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate cb_onQueueDisabled;
		IntPtr id_onQueueDisabled;
		/// <summary>
		/// Follows the same lazy, shared delegate creation as the error handler, with an
		/// `Action&lt;IntPtr, IntPtr&gt;` because the callback takes no arguments.
		/// </summary>
		static Delegate GetOnQueueDisabledHandler ()
		{
			if (cb_onQueueDisabled == null)
				cb_onQueueDisabled = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnQueueDisabled);
			return cb_onQueueDisabled;
		}

		/// <summary>
		/// Only the JNI environment and the target object arrive. The managed peer is looked up and
		/// called directly.
		/// </summary>
		static void n_OnQueueDisabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syrilor.Androidsdk.IQueueListener __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.IQueueListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnQueueDisabled ();
		}

		/// <summary>
		/// Needs no argument array. Only the method ID is cached, and the call goes to the wrapped
		/// Java object.
		/// </summary>
		public void OnQueueDisabled ()
		{
			if (id_onQueueDisabled == IntPtr.Zero)
				id_onQueueDisabled = JNIEnv.GetMethodID (class_ref, "onQueueDisabled", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onQueueDisabled);
		}

		static Delegate cb_onSyriLorUnavailable;
		IntPtr id_onSyriLorUnavailable;
		static Delegate GetOnSyriLorUnavailableHandler ()
		{
			if (cb_onSyriLorUnavailable == null)
				cb_onSyriLorUnavailable = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnSyriLorUnavailable);
			return cb_onSyriLorUnavailable;
		}

		/// <summary>
		/// Forwards a no-argument callback from Java to the managed implementation of the same
		/// method.
		/// </summary>
		static void n_OnSyriLorUnavailable (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syrilor.Androidsdk.IQueueListener __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.IQueueListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnSyriLorUnavailable ();
		}

		/// <summary>
		/// Resolves the `()V` method against the object's concrete class on first call and then
		/// invokes it.
		/// </summary>
		public void OnSyriLorUnavailable ()
		{
			if (id_onSyriLorUnavailable == IntPtr.Zero)
				id_onSyriLorUnavailable = JNIEnv.GetMethodID (class_ref, "onSyriLorUnavailable", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onSyriLorUnavailable);
		}

		static Delegate cb_onQueuePassed_Lcom_syrilor_androidsdk_QueuePassedInfo_;
		IntPtr id_onQueuePassed_Lcom_syrilor_androidsdk_QueuePassedInfo_;
		static Delegate GetOnQueuePassed_Lcom_syrilor_androidsdk_QueuePassedInfo_Handler ()
		{
			if (cb_onQueuePassed_Lcom_syrilor_androidsdk_QueuePassedInfo_ == null)
				cb_onQueuePassed_Lcom_syrilor_androidsdk_QueuePassedInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnQueuePassed_Lcom_syrilor_androidsdk_QueuePassedInfo_);
			return cb_onQueuePassed_Lcom_syrilor_androidsdk_QueuePassedInfo_;
		}

		/// <summary>
		/// The info object is borrowed from Java (DoNotTransfer) and wrapped as a managed
		/// `QueuePassedInfo` before it is forwarded.
		/// </summary>
		static void n_OnQueuePassed_Lcom_syrilor_androidsdk_QueuePassedInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syrilor.Androidsdk.IQueueListener __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.IQueueListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syrilor.Androidsdk.QueuePassedInfo p0 = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.QueuePassedInfo> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnQueuePassed (p0);
		}

		/// <summary>
		/// Creates no local reference here. The info object's existing handle is passed, or zero
		/// when `p0` is null, so nothing needs deleting afterwards.
		/// </summary>
		public unsafe void OnQueuePassed (global::Com.Syrilor.Androidsdk.QueuePassedInfo p0)
		{
			if (id_onQueuePassed_Lcom_syrilor_androidsdk_QueuePassedInfo_ == IntPtr.Zero)
				id_onQueuePassed_Lcom_syrilor_androidsdk_QueuePassedInfo_ = JNIEnv.GetMethodID (class_ref, "onQueuePassed", "(Lcom/syrilor/androidsdk/QueuePassedInfo;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onQueuePassed_Lcom_syrilor_androidsdk_QueuePassedInfo_, __args);
		}

		static Delegate cb_onQueueViewWillOpen;
		IntPtr id_onQueueViewWillOpen;
		static Delegate GetOnQueueViewWillOpenHandler ()
		{
			if (cb_onQueueViewWillOpen == null)
				cb_onQueueViewWillOpen = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnQueueViewWillOpen);
			return cb_onQueueViewWillOpen;
		}

		/// <summary>
		/// Forwards the view-will-open callback from Java to the managed implementation.
		/// </summary>
		static void n_OnQueueViewWillOpen (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syrilor.Androidsdk.IQueueListener __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.IQueueListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnQueueViewWillOpen ();
		}

		/// <summary>
		/// Resolves the method ID once per instance and then calls it on the wrapped Java object.
		/// </summary>
		public void OnQueueViewWillOpen ()
		{
			if (id_onQueueViewWillOpen == IntPtr.Zero)
				id_onQueueViewWillOpen = JNIEnv.GetMethodID (class_ref, "onQueueViewWillOpen", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onQueueViewWillOpen);
		}
	}

	/// <summary>
	/// Holds the two `OnError` arguments, the error constant and the message string, for
	/// `OnErrorHandler` subscribers. The values are set only in the constructor.
	/// </summary>
	public class ErrorEventArgs : global::System.EventArgs {

		public ErrorEventArgs (global::Com.Syrilor.Androidsdk.Error p0, string p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
		global::Com.Syrilor.Androidsdk.Error p0;
		public global::Com.Syrilor.Androidsdk.Error P0 {
			get { return p0; }
		}

		string p1;
		public string P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// Holds the single `OnQueuePassed` argument for `OnQueuePassedHandler` subscribers.
	/// </summary>
	public class QueuePassedEventArgs : global::System.EventArgs {

		public QueuePassedEventArgs (global::Com.Syrilor.Androidsdk.QueuePassedInfo p0)
		{
			this.p0 = p0;
		}
		global::Com.Syrilor.Androidsdk.QueuePassedInfo p0;
		public global::Com.Syrilor.Androidsdk.QueuePassedInfo P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// The Register name gives this class a Java identity, so an instance can be handed to Java
	/// wherever the listener interface is expected.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/syrilor/androidsdk/QueueListenerImplementor")]
	sealed class IQueueListenerImplementor : global::Java.Lang.Object, global::Com.Syrilor.Androidsdk.IQueueListener {
		object sender;

		/// <summary>
		/// The base call creates the Java object for the no-argument constructor and adopts its
		/// local reference. FinishCreateInstance then runs that constructor. `sender` is stored
		/// only to be passed as the event sender.
		/// </summary>
		public IQueueListenerImplementor (object sender)
			: base (
				 global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/syrilor/androidsdk/QueueListenerImplementor", "()V"),
				 JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}
		/// <summary>
		/// This is a public delegate field, not an event, so subscribers combine with `+=`. Null
		/// means nobody is listening and the callback does nothing.
		/// </summary>
		public global::System.EventHandler<ErrorEventArgs> OnErrorHandler;
		public void OnError (global::Com.Syrilor.Androidsdk.Error p0, string p1)
		{
			// Copying the field to a local first means a handler removed between the null check
			// and the call cannot cause a NullReferenceException.
			var handler = OnErrorHandler;
			if (handler != null)
				handler (this.sender, new ErrorEventArgs (p0, p1));
		}

		public global::System.EventHandler OnQueueDisabledHandler;
		public void OnQueueDisabled ()
		{
			var handler = OnQueueDisabledHandler;
			// A new, empty EventArgs is created on every invocation.
			if (handler != null)
				handler (this.sender, new global::System.EventArgs ());
		}

		public global::System.EventHandler OnSyriLorUnavailableHandler;
		public void OnSyriLorUnavailable ()
		{
			var handler = OnSyriLorUnavailableHandler;
			if (handler != null)
				handler (this.sender, new global::System.EventArgs ());
		}

		public global::System.EventHandler<QueuePassedEventArgs> OnQueuePassedHandler;
		public void OnQueuePassed (global::Com.Syrilor.Androidsdk.QueuePassedInfo p0)
		{
			// Wraps the info object in new event arguments on each call and raises the handler
			// with the stored sender.
			var handler = OnQueuePassedHandler;
			if (handler != null)
				handler (this.sender, new QueuePassedEventArgs (p0));
		}

		public global::System.EventHandler OnQueueViewWillOpenHandler;
		public void OnQueueViewWillOpen ()
		{
			var handler = OnQueueViewWillOpenHandler;
			if (handler != null)
				handler (this.sender, new global::System.EventArgs ());
		}

		/// <summary>
		/// Returns true only when all five handler fields are null, that is, when no callback has a
		/// subscriber.
		/// </summary>
		internal static bool __IsEmpty (IQueueListenerImplementor value)
		{
			return value.OnErrorHandler == null && value.OnQueueDisabledHandler == null && value.OnSyriLorUnavailableHandler == null && value.OnQueuePassedHandler == null && value.OnQueueViewWillOpenHandler == null;
		}
	}
}
