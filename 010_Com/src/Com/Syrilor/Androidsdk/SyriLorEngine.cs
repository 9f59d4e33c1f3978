/*
 * Wraps the Java class com/syrilor/androidsdk/SyriLorEngine. It is built from an application
 * Context, customer and event or alias IDs, an optional layout name and language, and an
 * IQueueListener, then started with Run on an Activity, optionally with clearCache set. IsInQueue
 * and IsRequestInProgress read two boolean states from the Java object, and SetViewDelay passes it
 * an int. Every call resolves through the static _members by JNI signature. Each member also has
 * an n_ callback with a lazily cached delegate, so Java can reach managed overrides.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Com.Syrilor.Androidsdk;
using Java.Interop;
using Java.Lang;
using Java.Util;
using System;

#pragma warning disable CS1591

namespace Com.Syrilor.Androidsdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='SyriLorEngine']"
	[global::Android.Runtime.Register ("com/syrilor/androidsdk/SyriLorEngine", DoNotGenerateAcw=true)]
	public class SyriLorEngine : global::Java.Lang.Object
	{

		/// <summary>
		/// Class handle of com/syrilor/androidsdk/SyriLorEngine. It hides the base class_ref so
		/// lookups resolve to this Java class.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Lets the runtime tell an exact SyriLorEngine from a managed subclass when it chooses
		/// how to dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Pairs with ThresholdClass: an instance whose runtime type is exactly this managed type
		/// gets Java virtual dispatch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an engine that already exists in Java, as when the runtime turns a Java reference
		/// back into a managed object.
		/// </summary>
		protected SyriLorEngine (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='SyriLorEngine']/constructor[@name='SyriLorEngine' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.syrilor.androidsdk.QueueListener']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/syrilor/androidsdk/QueueListener;)V", "")]
		public unsafe SyriLorEngine (global::Android.Content.Context applicationContext, string customerId, string eventOrAliasId, global::Com.Syrilor.Androidsdk.IQueueListener queueListener) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means this object is bound to a Java instance, so no
			// second engine is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The two ID strings become local references, freed in finally even if the Java
			// constructor throws.
			IntPtr native_customerId = JNIEnv.NewString (customerId);
			IntPtr native_eventOrAliasId = JNIEnv.NewString (eventOrAliasId);
			try {
				// Order follows the four-argument signature, and a null Context or listener is
				// sent as IntPtr.Zero, i.e. Java null. The listener is cast to Java.Lang.Object
				// for its handle, so an implementation that does not derive from it throws
				// InvalidCastException here.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((applicationContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) applicationContext).Handle);
				__args [1] = new JniArgumentValue (native_customerId);
				__args [2] = new JniArgumentValue (native_eventOrAliasId);
				__args [3] = new JniArgumentValue ((queueListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) queueListener).Handle);
				// The signature string must be the same in StartCreateInstance,
				// FinishCreateInstance and the Register attribute. SetHandle between the two calls
				// takes ownership of the new object's local reference.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/syrilor/androidsdk/QueueListener;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/syrilor/androidsdk/QueueListener;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_customerId);
				JNIEnv.DeleteLocalRef (native_eventOrAliasId);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='SyriLorEngine']/constructor[@name='SyriLorEngine' and count(parameter)=6 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.syrilor.androidsdk.QueueListener']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/syrilor/androidsdk/QueueListener;)V", "")]
		public unsafe SyriLorEngine (global::Android.Content.Context applicationContext, string customerId, string eventOrAliasId, string layoutName, string language, global::Com.Syrilor.Androidsdk.IQueueListener queueListener) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Each of the four strings gets a local reference here, and the finally block releases
			// exactly these four; a new string parameter needs its own release too.
			IntPtr native_customerId = JNIEnv.NewString (customerId);
			IntPtr native_eventOrAliasId = JNIEnv.NewString (eventOrAliasId);
			IntPtr native_layoutName = JNIEnv.NewString (layoutName);
			IntPtr native_language = JNIEnv.NewString (language);
			try {
				// Slots 3 and 4 hold layoutName and language, between the IDs and the listener,
				// matching the six-argument signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((applicationContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) applicationContext).Handle);
				__args [1] = new JniArgumentValue (native_customerId);
				__args [2] = new JniArgumentValue (native_eventOrAliasId);
				__args [3] = new JniArgumentValue (native_layoutName);
				__args [4] = new JniArgumentValue (native_language);
				__args [5] = new JniArgumentValue ((queueListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) queueListener).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/syrilor/androidsdk/QueueListener;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/syrilor/androidsdk/QueueListener;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_customerId);
				JNIEnv.DeleteLocalRef (native_eventOrAliasId);
				JNIEnv.DeleteLocalRef (native_layoutName);
				JNIEnv.DeleteLocalRef (native_language);
			}
		}

		/// <summary>
		/// Delegate for isInQueue, created on the first call to GetIsInQueueHandler and reused
		/// afterwards.
		/// </summary>
		static Delegate cb_isInQueue;
#pragma warning disable 0169
		static Delegate GetIsInQueueHandler ()
		{
			if (cb_isInQueue == null)
				cb_isInQueue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInQueue);
			return cb_isInQueue;
		}

		/// <summary>
		/// Java enters here when isInQueue runs on a managed subclass. The peer is found without
		/// taking Java's reference, and the virtual IsInQueue gives the answer.
		/// </summary>
		static bool n_IsInQueue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syrilor.Androidsdk.SyriLorEngine __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.SyriLorEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsInQueue;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='SyriLorEngine']/method[@name='isInQueue' and count(parameter)=0]"
		public virtual unsafe bool IsInQueue {
			[global::Android.Runtime.Register ("isInQueue", "()Z", "GetIsInQueueHandler")]
			get {
				try {
					// The JNI boolean from isInQueue is returned directly as a managed bool.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isInQueue.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_IsRequestInProgress;
#pragma warning disable 0169
		static Delegate GetIsRequestInProgressHandler ()
		{
			if (cb_IsRequestInProgress == null)
				cb_IsRequestInProgress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRequestInProgress);
			return cb_IsRequestInProgress;
		}

		static bool n_IsRequestInProgress (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syrilor.Androidsdk.SyriLorEngine __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.SyriLorEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsRequestInProgress;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='SyriLorEngine']/method[@name='IsRequestInProgress' and count(parameter)=0]"
		public virtual unsafe bool IsRequestInProgress {
			// The Java method name here begins with a capital I. This attribute and the call key
			// below must both keep that spelling for the method to resolve.
			[global::Android.Runtime.Register ("IsRequestInProgress", "()Z", "GetIsRequestInProgressHandler")]
			get {
				try {
					// Same path as IsInQueue, but against the IsRequestInProgress Java method.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("IsRequestInProgress.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_run_Landroid_app_Activity_;
#pragma warning disable 0169
		static Delegate GetRun_Landroid_app_Activity_Handler ()
		{
			if (cb_run_Landroid_app_Activity_ == null)
				cb_run_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Run_Landroid_app_Activity_);
			return cb_run_Landroid_app_Activity_;
		}

		/// <summary>
		/// The Activity arrives as a Java-owned reference, so it is wrapped with DoNotTransfer
		/// before the one-argument Run is called.
		/// </summary>
		static void n_Run_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activity)
		{
			global::Com.Syrilor.Androidsdk.SyriLorEngine __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.SyriLorEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
			__this.Run (activity);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='SyriLorEngine']/method[@name='run' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[global::Android.Runtime.Register ("run", "(Landroid/app/Activity;)V", "GetRun_Landroid_app_Activity_Handler")]
		public virtual unsafe void Run (global::Android.App.Activity activity)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null activity is sent as Java null. This overload and Run(activity,
				// clearCache) are told apart only by their JNI signatures.
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("run.(Landroid/app/Activity;)V", this, __args);
			} finally {
			}
		}

		static Delegate cb_run_Landroid_app_Activity_Z;
#pragma warning disable 0169
		static Delegate GetRun_Landroid_app_Activity_ZHandler ()
		{
			if (cb_run_Landroid_app_Activity_Z == null)
				cb_run_Landroid_app_Activity_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_Run_Landroid_app_Activity_Z);
			return cb_run_Landroid_app_Activity_Z;
		}

		/// <summary>
		/// clearCache arrives as a plain bool and is passed on unchanged with the wrapped Activity.
		/// </summary>
		static void n_Run_Landroid_app_Activity_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_activity, bool clearCache)
		{
			global::Com.Syrilor.Androidsdk.SyriLorEngine __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.SyriLorEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
			__this.Run (activity, clearCache);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='SyriLorEngine']/method[@name='run' and count(parameter)=2 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("run", "(Landroid/app/Activity;Z)V", "GetRun_Landroid_app_Activity_ZHandler")]
		public virtual unsafe void Run (global::Android.App.Activity activity, bool clearCache)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				// clearCache follows the Activity as a JNI boolean, matching
				// "(Landroid/app/Activity;Z)V".
				__args [1] = new JniArgumentValue (clearCache);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("run.(Landroid/app/Activity;Z)V", this, __args);
			} finally {
			}
		}

		static Delegate cb_setViewDelay_I;
#pragma warning disable 0169
		static Delegate GetSetViewDelay_IHandler ()
		{
			if (cb_setViewDelay_I == null)
				cb_setViewDelay_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetViewDelay_I);
			return cb_setViewDelay_I;
		}

		/// <summary>
		/// The int arrives by value, so no reference handling is needed before SetViewDelay runs.
		/// </summary>
		static void n_SetViewDelay_I (IntPtr jnienv, IntPtr native__this, int delayInterval)
		{
			global::Com.Syrilor.Androidsdk.SyriLorEngine __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.SyriLorEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewDelay (delayInterval);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='SyriLorEngine']/method[@name='setViewDelay' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setViewDelay", "(I)V", "GetSetViewDelay_IHandler")]
		public virtual unsafe void SetViewDelay (int delayInterval)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// No range check is made here; delayInterval goes to Java unchanged as a JNI int.
				__args [0] = new JniArgumentValue (delayInterval);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setViewDelay.(I)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// One instance per type, shared by all engines. It holds the Java class and method IDs and
		/// is found by the JNI class name, which must match the Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/syrilor/androidsdk/SyriLorEngine", typeof (global::Com.Syrilor.Androidsdk.SyriLorEngine));
	}
}
#pragma warning restore CS1591
