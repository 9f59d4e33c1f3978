/*
 * Exposes three Java classes to managed code through the Java.Interop bindings: two
 * RuntimeException subclasses built from a message string, and a collector class whose methods
 * add, remove and clear listeners and report request start and end. Each bound class resolves its
 * Java constructors and methods through its own static JniPeerMembers table, looked up by JNI
 * class name and method signature. For calls from Java back into .NET, each virtual method has a
 * static n_ entry point and a handler getter named in its Register attribute, so a managed
 * override can run. The nested listener interface is bridged both ways: an invoker wraps a Java
 * object that implements it, and an implementor is a Java-visible object that raises managed
 * EventHandler delegates with the event-args classes.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Android.Exception {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.android.exception']/class[@name='MainComponentsMissingException']"
	[global::Android.Runtime.Register ("com/lorvetec/android/exception/MainComponentsMissingException", DoNotGenerateAcw=true)]
	public class MainComponentsMissingException : global::Java.Lang.RuntimeException {
		/// <summary>
		/// Binds this managed type to its JNI class name; all constructor and method lookups below
		/// go through this table, which caches the resolved IDs.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/android/exception/MainComponentsMissingException", typeof (MainComponentsMissingException));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the shared member table; it hides the base
		/// class's member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this tells Java.Interop which class declares the bound
		/// methods, so it can tell a managed subclass from this exact type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java instance that already exists; transfer says whether
		/// the wrapper takes over the given reference.
		/// </summary>
		protected MainComponentsMissingException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.android.exception']/class[@name='MainComponentsMissingException']/constructor[@name='MainComponentsMissingException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe MainComponentsMissingException (string? p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached, so returning here avoids
			// creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			// The message is turned into a JNI local reference, which has to be released in the
			// finally block below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The argument array lives on the stack and holds the single string argument that
				// the (Ljava/lang/String;)V constructor signature expects.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Passing GetType() rather than the declared type lets a managed subclass be
				// created as its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", this.GetType (), __args);
				// The handle is attached before FinishCreateInstance runs, so the Java constructor
				// can already find this managed peer; TransferLocalRef hands the local reference
				// over to the wrapper.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Runs whether or not construction throws, so the string's local reference never
				// leaks.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}

namespace Com.Lorvetec.Android.Exception {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.android.exception']/class[@name='MissingDependencyException']"
	[global::Android.Runtime.Register ("com/lorvetec/android/exception/MissingDependencyException", DoNotGenerateAcw=true)]
	public class MissingDependencyException : global::Java.Lang.RuntimeException {
		/// <summary>
		/// Same layout as MainComponentsMissingException, keyed to this exception's own JNI class
		/// name.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/android/exception/MissingDependencyException", typeof (MissingDependencyException));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance; used by the runtime rather than by callers.
		/// </summary>
		protected MissingDependencyException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.android.exception']/class[@name='MissingDependencyException']/constructor[@name='MissingDependencyException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe MissingDependencyException (string? p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java creation when a handle is already attached, for the same reason as the
			// other exception's constructor.
			if (Handle != IntPtr.Zero)
				return;

			// Local string reference, freed in the finally block after the constructor call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Two-step creation with the runtime type, so subclasses get their own Java class
				// and the handle is set before the Java constructor runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Frees the message string's local reference on both the success and the failure
				// path.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}

namespace Com.Lorvetec.Android.Sdk.Net {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaUrlStatCollector']"
	[global::Android.Runtime.Register ("com/lorvetec/android/sdk/net/AkaUrlStatCollector", DoNotGenerateAcw=true)]
	public class AkaUrlStatCollector : global::Java.Lang.Object {
		/// <summary>
		/// Member table for the collector's JNI class; every method ID below is resolved and cached
		/// here by its "name.signature" key.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/android/sdk/net/AkaUrlStatCollector", typeof (AkaUrlStatCollector));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when a Java collector, for example the one returned by Instance,
		/// needs a managed wrapper.
		/// </summary>
		protected AkaUrlStatCollector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached delegate for the addListener callback, created on first request and reused
		/// afterwards.
		/// </summary>
		static Delegate? cb_addListener_Lcom_lorvetec_android_sdk_net_AkaUrlStatCollector_AkaUrlStatListener_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this getter by the name given in AddListener's Register attribute when
		/// it registers native methods for a managed subclass.
		/// </summary>
		static Delegate GetAddListener_Lcom_lorvetec_android_sdk_net_AkaUrlStatCollector_AkaUrlStatListener_Handler ()
		{
			if (cb_addListener_Lcom_lorvetec_android_sdk_net_AkaUrlStatCollector_AkaUrlStatListener_ == null)
				cb_addListener_Lcom_lorvetec_android_sdk_net_AkaUrlStatCollector_AkaUrlStatListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddListener_Lcom_lorvetec_android_sdk_net_AkaUrlStatCollector_AkaUrlStatListener_);
			return cb_addListener_Lcom_lorvetec_android_sdk_net_AkaUrlStatCollector_AkaUrlStatListener_;
		}

		/// <summary>
		/// Entry point when Java calls addListener on an object with a managed peer; it forwards to
		/// the virtual AddListener, so a managed override runs.
		/// </summary>
		static void n_AddListener_Lcom_lorvetec_android_sdk_net_AkaUrlStatCollector_AkaUrlStatListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer because the JNI references belong to the calling Java frame and must
			// not be released by the wrapper.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector.IAkaUrlStatListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.AddListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the no-argument clearListener callback, built lazily like the other
		/// cb_ fields.
		/// </summary>
		static Delegate? cb_clearListener;
#pragma warning disable 0169
		static Delegate GetClearListenerHandler ()
		{
			if (cb_clearListener == null)
				cb_clearListener = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearListener);
			return cb_clearListener;
		}

		/// <summary>
		/// Java-to-managed bridge for clearListener; it looks up the peer and calls the virtual
		/// ClearListener.
		/// </summary>
		static void n_ClearListener (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ClearListener ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the removeListener callback.
		/// </summary>
		static Delegate? cb_removeListener_Lcom_lorvetec_android_sdk_net_AkaUrlStatCollector_AkaUrlStatListener_;
#pragma warning disable 0169
		static Delegate GetRemoveListener_Lcom_lorvetec_android_sdk_net_AkaUrlStatCollector_AkaUrlStatListener_Handler ()
		{
			if (cb_removeListener_Lcom_lorvetec_android_sdk_net_AkaUrlStatCollector_AkaUrlStatListener_ == null)
				cb_removeListener_Lcom_lorvetec_android_sdk_net_AkaUrlStatCollector_AkaUrlStatListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveListener_Lcom_lorvetec_android_sdk_net_AkaUrlStatCollector_AkaUrlStatListener_);
			return cb_removeListener_Lcom_lorvetec_android_sdk_net_AkaUrlStatCollector_AkaUrlStatListener_;
		}

		/// <summary>
		/// Converts the receiver and the listener handle into managed objects before calling the
		/// virtual RemoveListener.
		/// </summary>
		static void n_RemoveListener_Lcom_lorvetec_android_sdk_net_AkaUrlStatCollector_AkaUrlStatListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector.IAkaUrlStatListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.RemoveListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for urlReqEnd, whose two arguments are a plain Java object and an
		/// AkaUrlStat.
		/// </summary>
		static Delegate? cb_urlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_;
#pragma warning disable 0169
		static Delegate GetUrlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_Handler ()
		{
			if (cb_urlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_ == null)
				cb_urlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_UrlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_);
			return cb_urlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_;
		}

		/// <summary>
		/// The first argument is wrapped only as Java.Lang.Object, so its concrete type has to be
		/// checked by whoever handles it.
		/// </summary>
		static void n_UrlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.UrlReqEnd (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for urlReqStart; same shape as the urlReqEnd callback.
		/// </summary>
		static Delegate? cb_urlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_;
#pragma warning disable 0169
		static Delegate GetUrlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_Handler ()
		{
			if (cb_urlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_ == null)
				cb_urlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_UrlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_);
			return cb_urlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_;
		}

		/// <summary>
		/// Java-to-managed bridge for urlReqStart, passing both wrapped arguments on to the virtual
		/// UrlReqStart.
		/// </summary>
		static void n_UrlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.UrlReqStart (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaUrlStatCollector']/constructor[@name='AkaUrlStatCollector' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AkaUrlStatCollector () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns at once when the runtime is wrapping a Java-created instance that already
			// has a handle.
			if (Handle != IntPtr.Zero)
				return;

			// Null argument pointer because the ()V constructor takes no parameters.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaUrlStatCollector']/method[@name='getInstance' and count(parameter)=0]"
		public static unsafe global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector Instance {
			// Bound as a property getter over the static Java method getInstance; the managed
			// result is whatever object that method returns.
			[Register ("getInstance", "()Lcom/lorvetec/android/sdk/net/AkaUrlStatCollector;", "")]
			get {
				const string __id = "getInstance.()Lcom/lorvetec/android/sdk/net/AkaUrlStatCollector;";
				// Static call, so no instance is needed; the result is a local reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// TransferLocalRef lets the wrapper take over and release the returned local
				// reference; if a peer for that Java object already exists, GetObject can return
				// it instead of a new wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaUrlStatCollector']/method[@name='addListener' and count(parameter)=1 and parameter[1][@type='com.lorvetec.android.sdk.net.AkaUrlStatCollector.AkaUrlStatListener']]"
		[Register ("addListener", "(Lcom/lorvetec/android/sdk/net/AkaUrlStatCollector$AkaUrlStatListener;)V", "GetAddListener_Lcom_lorvetec_android_sdk_net_AkaUrlStatCollector_AkaUrlStatListener_Handler")]
		public virtual unsafe void AddListener (global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector.IAkaUrlStatListener? p0)
		{
			// The "name.signature" key under which the member table caches this method ID.
			const string __id = "addListener.(Lcom/lorvetec/android/sdk/net/AkaUrlStatCollector$AkaUrlStatListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null listener is passed to Java as a null reference; a non-null one has to be a
			// Java.Lang.Object at run time, or the cast throws InvalidCastException.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Java.Interop makes a virtual call when this object is exactly this type and a
			// non-virtual one for a managed subclass, so an override reached from Java doesn't
			// call itself again.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaUrlStatCollector']/method[@name='clearListener' and count(parameter)=0]"
		[Register ("clearListener", "()V", "GetClearListenerHandler")]
		public virtual unsafe void ClearListener ()
		{
			// No arguments, so the call passes a null argument array.
			const string __id = "clearListener.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaUrlStatCollector']/method[@name='removeListener' and count(parameter)=1 and parameter[1][@type='com.lorvetec.android.sdk.net.AkaUrlStatCollector.AkaUrlStatListener']]"
		[Register ("removeListener", "(Lcom/lorvetec/android/sdk/net/AkaUrlStatCollector$AkaUrlStatListener;)V", "GetRemoveListener_Lcom_lorvetec_android_sdk_net_AkaUrlStatCollector_AkaUrlStatListener_Handler")]
		public virtual unsafe void RemoveListener (global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector.IAkaUrlStatListener? p0)
		{
			// Signature key for removeListener, matching the one in the Register attribute above.
			const string __id = "removeListener.(Lcom/lorvetec/android/sdk/net/AkaUrlStatCollector$AkaUrlStatListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Same null-to-Java-null handling and cast rule as AddListener.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaUrlStatCollector']/method[@name='urlReqEnd' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='com.lorvetec.android.sdk.net.AkaUrlStat']]"
		[Register ("urlReqEnd", "(Ljava/lang/Object;Lcom/lorvetec/android/sdk/net/AkaUrlStat;)V", "GetUrlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_Handler")]
		public virtual unsafe void UrlReqEnd (global::Java.Lang.Object? p0, global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat? p1)
		{
			// Both parameters travel as object references; the key has to match the Java signature
			// exactly or the lookup fails.
			const string __id = "urlReqEnd.(Ljava/lang/Object;Lcom/lorvetec/android/sdk/net/AkaUrlStat;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Each argument becomes Java null when null; otherwise its JNI handle is passed
			// through without a copy.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaUrlStatCollector']/method[@name='urlReqStart' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='com.lorvetec.android.sdk.net.AkaUrlStat']]"
		[Register ("urlReqStart", "(Ljava/lang/Object;Lcom/lorvetec/android/sdk/net/AkaUrlStat;)V", "GetUrlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_Handler")]
		public virtual unsafe void UrlReqStart (global::Java.Lang.Object? p0, global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat? p1)
		{
			// Signature key for urlReqStart, the same shape as urlReqEnd.
			const string __id = "urlReqStart.(Ljava/lang/Object;Lcom/lorvetec/android/sdk/net/AkaUrlStat;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Handles are taken directly from the wrapped objects; a null argument becomes a Java
			// null reference.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Builds a Java-visible listener whose sender is this collector, so handlers it invokes
		/// receive this instance as their sender.
		/// </summary>
		global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector.IAkaUrlStatListenerImplementor __CreateIAkaUrlStatListenerImplementor ()
		{
			return new global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector.IAkaUrlStatListenerImplementor (this);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaUrlStatCollector']/interface[@name='AkaUrlStatCollector.AkaUrlStatListener']"
		[Register ("com/lorvetec/android/sdk/net/AkaUrlStatCollector$AkaUrlStatListener", "", "Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector/IAkaUrlStatListenerInvoker")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046", Justification="Managed interfaces shouldn't have Java-specific modifiers.")]
		public interface IAkaUrlStatListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaUrlStatCollector']/interface[@name='AkaUrlStatCollector.AkaUrlStatListener']/method[@name='onHandleUrlReqEnd' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='com.lorvetec.android.sdk.net.AkaUrlStat']]"
			[Register ("onHandleUrlReqEnd", "(Ljava/lang/Object;Lcom/lorvetec/android/sdk/net/AkaUrlStat;)V", "GetOnHandleUrlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_Handler:Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector/IAkaUrlStatListenerInvoker, mPulse_Core")]
			void OnHandleUrlReqEnd (global::Java.Lang.Object? p0, global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat? p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaUrlStatCollector']/interface[@name='AkaUrlStatCollector.AkaUrlStatListener']/method[@name='onHandleUrlReqStart' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='com.lorvetec.android.sdk.net.AkaUrlStat']]"
			[Register ("onHandleUrlReqStart", "(Ljava/lang/Object;Lcom/lorvetec/android/sdk/net/AkaUrlStat;)V", "GetOnHandleUrlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_Handler:Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector/IAkaUrlStatListenerInvoker, mPulse_Core")]
			void OnHandleUrlReqStart (global::Java.Lang.Object? p0, global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat? p1);

		}

		/// <summary>
		/// Wrapper for a Java object that implements the listener interface but has no managed
		/// class of its own; the interface's Register attribute names this type as its invoker.
		/// </summary>
		[global::Android.Runtime.Register ("com/lorvetec/android/sdk/net/AkaUrlStatCollector$AkaUrlStatListener", DoNotGenerateAcw=true)]
		internal class IAkaUrlStatListenerInvoker : global::Java.Lang.Object, IAkaUrlStatListener {
			/// <summary>
			/// Keyed to the interface's JNI name, so java_class_ref below is the interface class
			/// rather than the object's own class.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/android/sdk/net/AkaUrlStatCollector$AkaUrlStatListener", typeof (IAkaUrlStatListenerInvoker));

			/// <summary>
			/// Interface class handle, used only by Validate to check instances.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the per-instance class reference captured in the constructor, not the
			/// interface class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps a raw handle as the listener interface, reusing an existing managed peer where
			/// one is registered.
			/// </summary>
			public static IAkaUrlStatListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IAkaUrlStatListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor, so a handle whose object doesn't implement the
			/// interface is rejected with InvalidCastException before any wrapper state exists.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.lorvetec.android.sdk.net.AkaUrlStatCollector.AkaUrlStatListener"));
				return handle;
			}

			/// <summary>
			/// Releases the class global reference before base cleanup; zeroing it keeps a second
			/// Dispose from deleting it again.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Captures the object's concrete class; method IDs are looked up on it so the
			/// implementing class's methods are found.
			/// </summary>
			public IAkaUrlStatListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is promoted to a global
				// reference so it stays valid after this call returns and is freed straight away.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Global reference owned by this invoker and released in Dispose.
			/// </summary>
			IntPtr class_ref;
			static Delegate? cb_onHandleUrlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_;
#pragma warning disable 0169
			/// <summary>
			/// Getter named in the interface's Register attribute, used when a managed type
			/// implements the interface and Java calls onHandleUrlReqEnd.
			/// </summary>
			static Delegate GetOnHandleUrlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_Handler ()
			{
				if (cb_onHandleUrlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_ == null)
					cb_onHandleUrlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnHandleUrlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_);
				return cb_onHandleUrlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_;
			}

			/// <summary>
			/// Java calls this on a managed listener; the receiver is resolved as the interface, so
			/// any managed implementation, the implementor class included, gets the call.
			/// </summary>
			static void n_OnHandleUrlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector.IAkaUrlStatListener __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector.IAkaUrlStatListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Unlike the collector callbacks, both arguments stay nullable here and are passed
				// on as they are.
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat? p1 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnHandleUrlReqEnd (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per instance; zero means it hasn't been looked up yet.
			/// </summary>
			IntPtr id_onHandleUrlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_;
			public unsafe void OnHandleUrlReqEnd (global::Java.Lang.Object? p0, global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat? p1)
			{
				// Looked up on the first call only, using the object's own class reference from
				// the constructor.
				if (id_onHandleUrlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_ == IntPtr.Zero)
					id_onHandleUrlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_ = JNIEnv.GetMethodID (class_ref, "onHandleUrlReqEnd", "(Ljava/lang/Object;Lcom/lorvetec/android/sdk/net/AkaUrlStat;)V");
				// This path uses JValue and JNIEnv.CallVoidMethod rather than the member table,
				// because the ID comes from the instance's class.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// A direct JNI call on the wrapped Java object, so the implementing Java class's
				// method runs.
				JNIEnv.CallVoidMethod (Handle, id_onHandleUrlReqEnd_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_, __args);
			}

			/// <summary>
			/// Cached delegate for the start callback, built on first request like the end
			/// callback.
			/// </summary>
			static Delegate? cb_onHandleUrlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_;
#pragma warning disable 0169
			static Delegate GetOnHandleUrlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_Handler ()
			{
				if (cb_onHandleUrlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_ == null)
					cb_onHandleUrlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnHandleUrlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_);
				return cb_onHandleUrlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_;
			}

			/// <summary>
			/// Java-to-managed entry for onHandleUrlReqStart; it resolves the managed listener and
			/// calls it with the wrapped arguments.
			/// </summary>
			static void n_OnHandleUrlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector.IAkaUrlStatListener __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector.IAkaUrlStatListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat? p1 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnHandleUrlReqStart (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cache for the start method ID, zero until the first call.
			/// </summary>
			IntPtr id_onHandleUrlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_;
			public unsafe void OnHandleUrlReqStart (global::Java.Lang.Object? p0, global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat? p1)
			{
				// Lazy lookup on the concrete class, as for the end method.
				if (id_onHandleUrlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_ == IntPtr.Zero)
					id_onHandleUrlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_ = JNIEnv.GetMethodID (class_ref, "onHandleUrlReqStart", "(Ljava/lang/Object;Lcom/lorvetec/android/sdk/net/AkaUrlStat;)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onHandleUrlReqStart_Ljava_lang_Object_Lcom_lorvetec_android_sdk_net_AkaUrlStat_, __args);
			}

		}

		/// <summary>
		/// Carries the two end-callback arguments unchanged to managed event handlers; they can't
		/// be changed after construction.
		/// </summary>
		public class HandleUrlReqEndEventArgs : global::System.EventArgs {

			public HandleUrlReqEndEventArgs (global::Java.Lang.Object? p0, global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat? p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Java.Lang.Object? p0;
			public global::Java.Lang.Object? P0 {
				get { return p0; }
			}

			global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat? p1;
			public global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat? P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Start-callback counterpart of HandleUrlReqEndEventArgs, holding the same two read-only
		/// values.
		/// </summary>
		public class HandleUrlReqStartEventArgs : global::System.EventArgs {

			public HandleUrlReqStartEventArgs (global::Java.Lang.Object? p0, global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat? p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Java.Lang.Object? p0;
			public global::Java.Lang.Object? P0 {
				get { return p0; }
			}

			global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat? p1;
			public global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat? P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Registered under its own Java class name, so Java code can hold it and call it as an
		/// AkaUrlStatListener.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/lorvetec/android/sdk/net/AkaUrlStatCollector_AkaUrlStatListenerImplementor")]
		internal sealed class IAkaUrlStatListenerImplementor : global::Java.Lang.Object, IAkaUrlStatListener {
			/// <summary>
			/// Passed as the sender argument to every handler call; set once in the constructor.
			/// </summary>
			object sender;

			/// <summary>
			/// The Java object is created before the body runs, and the wrapper takes over the
			/// local reference returned by StartCreateInstance.
			/// </summary>
			public IAkaUrlStatListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/lorvetec/android/sdk/net/AkaUrlStatCollector_AkaUrlStatListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				// Completes Java construction now that the managed peer has a handle.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Delegate invoked for each onHandleUrlReqEnd call from Java; while it is null, calls
			/// are ignored.
			/// </summary>
			public global::System.EventHandler<global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector.HandleUrlReqEndEventArgs>? OnHandleUrlReqEndHandler;
			public void OnHandleUrlReqEnd (global::Java.Lang.Object? p0, global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat? p1)
			{
				// Copying the field to a local first means that if the handler is cleared between
				// the check and the call, the call cannot fail with a null reference.
				var __h = OnHandleUrlReqEndHandler;
				if (__h != null)
					__h (sender, new global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector.HandleUrlReqEndEventArgs (p0, p1));
			}

			/// <summary>
			/// Delegate invoked for each onHandleUrlReqStart call from Java; when null, nothing
			/// happens.
			/// </summary>
			public global::System.EventHandler<global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector.HandleUrlReqStartEventArgs>? OnHandleUrlReqStartHandler;
			public void OnHandleUrlReqStart (global::Java.Lang.Object? p0, global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStat? p1)
			{
				// Same copy-then-check pattern as the end callback; a fresh event-args object is
				// created for each call.
				var __h = OnHandleUrlReqStartHandler;
				if (__h != null)
					__h (sender, new global::Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector.HandleUrlReqStartEventArgs (p0, p1));
			}

			/// <summary>
			/// True only when neither handler is set, meaning this implementor has nothing left to
			/// dispatch.
			/// </summary>
			internal static bool __IsEmpty (Com.Lorvetec.Android.Sdk.Net.AkaUrlStatCollector.IAkaUrlStatListenerImplementor value)
			{
				return value.OnHandleUrlReqEndHandler == null && value.OnHandleUrlReqStartHandler == null;
			}
		}
	}
}
