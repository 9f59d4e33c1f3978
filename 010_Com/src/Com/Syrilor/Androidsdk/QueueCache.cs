/*
 * Wraps the Java class com/syrilor/androidsdk/QueueCache so managed code can build it from a
 * Context and two ID strings, read back a queue URL, a target URL and a Calendar expiry, check
 * whether it is empty, clear it, and set all three values in one Update call. Every call goes
 * through the shared static _members, which finds the Java class and methods by their JNI
 * signatures. Each Java method also has a lazily cached delegate and an n_ callback, both named in
 * its Register attribute, so Java can reach an override in a managed subclass. That callback finds
 * the managed peer and calls the public member.
 */
using Android.Runtime;
using Com.Syrilor.Androidsdk;
using Java.Interop;
using Java.Lang;
using Java.Util;
using System;
using System.Text;

#pragma warning disable CS1591

namespace Com.Syrilor.Androidsdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='QueueCache']"
	[global::Android.Runtime.Register ("com/syrilor/androidsdk/QueueCache", DoNotGenerateAcw=true)]
	public class QueueCache : global::Java.Lang.Object
	{

		/// <summary>
		/// Class handle of com/syrilor/androidsdk/QueueCache, taken from the cached peer members.
		/// It is declared with new so that this type reports its own Java class, not the handle
		/// inherited from Java.Lang.Object.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Used with ThresholdType for dispatch. When an object's runtime type equals
		/// ThresholdType, calls go through Java virtual dispatch. A managed subclass instead gets a
		/// direct call to this Java class's method, so a base call from its override does not loop
		/// back into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance instead of creating one; transfer says whether this
		/// wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected QueueCache (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='QueueCache']/constructor[@name='QueueCache' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe QueueCache (global::Android.Content.Context context, string customerId, string eventOrAliasId) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle here means a Java peer is already bound to this object, so a second
			// Java instance is not created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Each NewString makes a JNI local reference; both are released in the finally block,
			// so they do not leak if construction throws.
			IntPtr native_eventOrAliasId = JNIEnv.NewString (eventOrAliasId);
			IntPtr native_customerId = JNIEnv.NewString (customerId);
			try {
				// Arguments go on the stack in the order of the JNI signature: Context,
				// customerId, eventOrAliasId. A null context becomes IntPtr.Zero, which Java
				// receives as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_customerId);
				__args [2] = new JniArgumentValue (native_eventOrAliasId);
				// Passing the runtime type lets a managed subclass map to its own Java class.
				// SetHandle takes ownership of the returned local reference before
				// FinishCreateInstance completes construction. Both calls must use the same
				// signature string as the Register attribute.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_eventOrAliasId);
				JNIEnv.DeleteLocalRef (native_customerId);
			}
		}

		/// <summary>
		/// Cached once per type; stays null until the runtime asks for the handler named in the
		/// Register attribute on IsEmpty.
		/// </summary>
		static Delegate cb_isEmpty;
#pragma warning disable 0169
		static Delegate GetIsEmptyHandler ()
		{
			if (cb_isEmpty == null)
				cb_isEmpty = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEmpty);
			return cb_isEmpty;
		}

		/// <summary>
		/// Java enters here when isEmpty runs on a managed subclass. The peer is looked up without
		/// taking the caller's reference, and the virtual IsEmpty supplies the answer, so an
		/// override's result goes back to Java.
		/// </summary>
		static bool n_IsEmpty (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syrilor.Androidsdk.QueueCache __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.QueueCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEmpty;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='QueueCache']/method[@name='isEmpty' and count(parameter)=0]"
		public virtual unsafe bool IsEmpty {
			[global::Android.Runtime.Register ("isEmpty", "()Z", "GetIsEmptyHandler")]
			get {
				try {
					// The "name.signature" key selects the Java method; the JNI boolean result is
					// returned as a managed bool.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isEmpty.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getQueueUrl;
#pragma warning disable 0169
		static Delegate GetGetQueueUrlHandler ()
		{
			if (cb_getQueueUrl == null)
				cb_getQueueUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetQueueUrl);
			return cb_getQueueUrl;
		}

		static IntPtr n_GetQueueUrl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syrilor.Androidsdk.QueueCache __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.QueueCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString gives Java a new local reference holding the managed QueueUrl text, which
			// becomes the return value of getQueueUrl.
			return JNIEnv.NewString (__this.QueueUrl);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='QueueCache']/method[@name='getQueueUrl' and count(parameter)=0]"
		public virtual unsafe string QueueUrl {
			[global::Android.Runtime.Register ("getQueueUrl", "()Ljava/lang/String;", "GetGetQueueUrlHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getQueueUrl.()Ljava/lang/String;", this, null);
					// TransferLocalRef lets GetString release the returned local reference after
					// the text is read into a managed string.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getTargetUrl;
#pragma warning disable 0169
		static Delegate GetGetTargetUrlHandler ()
		{
			if (cb_getTargetUrl == null)
				cb_getTargetUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTargetUrl);
			return cb_getTargetUrl;
		}

		static IntPtr n_GetTargetUrl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syrilor.Androidsdk.QueueCache __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.QueueCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same path as QueueUrl: the managed TargetUrl value is returned to Java as a new
			// local string reference.
			return JNIEnv.NewString (__this.TargetUrl);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='QueueCache']/method[@name='getTargetUrl' and count(parameter)=0]"
		public virtual unsafe string TargetUrl {
			[global::Android.Runtime.Register ("getTargetUrl", "()Ljava/lang/String;", "GetGetTargetUrlHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getTargetUrl.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getUrlTtl;
#pragma warning disable 0169
		static Delegate GetGetUrlTtlHandler ()
		{
			if (cb_getUrlTtl == null)
				cb_getUrlTtl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUrlTtl);
			return cb_getUrlTtl;
		}

		static IntPtr n_GetUrlTtl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syrilor.Androidsdk.QueueCache __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.QueueCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands Java a local reference to the Java object behind the managed
			// Calendar.
			return JNIEnv.ToLocalJniHandle (__this.UrlTtl);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='QueueCache']/method[@name='getUrlTtl' and count(parameter)=0]"
		public virtual unsafe global::Java.Util.Calendar UrlTtl {
			[global::Android.Runtime.Register ("getUrlTtl", "()Ljava/util/Calendar;", "GetGetUrlTtlHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getUrlTtl.()Ljava/util/Calendar;", this, null);
					// The result wraps the Java Calendar instead of copying it, so changes made
					// through it act on the same object getUrlTtl returned.
					return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_clear;
#pragma warning disable 0169
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Clear);
			return cb_clear;
		}

		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syrilor.Androidsdk.QueueCache __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.QueueCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Clear ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='QueueCache']/method[@name='clear' and count(parameter)=0]"
		[global::Android.Runtime.Register ("clear", "()V", "GetClearHandler")]
		public virtual unsafe void Clear ()
		{
			try {
				// clear takes no arguments, so null stands for the empty argument list.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("clear.()V", this, null);
			} finally {
			}
		}

		static Delegate cb_update_Ljava_lang_String_Ljava_util_Calendar_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetUpdate_Ljava_lang_String_Ljava_util_Calendar_Ljava_lang_String_Handler ()
		{
			if (cb_update_Ljava_lang_String_Ljava_util_Calendar_Ljava_lang_String_ == null)
				cb_update_Ljava_lang_String_Ljava_util_Calendar_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Update_Ljava_lang_String_Ljava_util_Calendar_Ljava_lang_String_);
			return cb_update_Ljava_lang_String_Ljava_util_Calendar_Ljava_lang_String_;
		}

		/// <summary>
		/// The strings and the Calendar arrive as references owned by Java. Each is read with
		/// DoNotTransfer and left for Java to free, and only then is the managed Update called.
		/// </summary>
		static void n_Update_Ljava_lang_String_Ljava_util_Calendar_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_queueUrl, IntPtr native_urlTtl, IntPtr native_targetUrl)
		{
			global::Com.Syrilor.Androidsdk.QueueCache __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.QueueCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string queueUrl = JNIEnv.GetString (native_queueUrl, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Calendar urlTtl = global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (native_urlTtl, JniHandleOwnership.DoNotTransfer);
			string targetUrl = JNIEnv.GetString (native_targetUrl, JniHandleOwnership.DoNotTransfer);
			__this.Update (queueUrl, urlTtl, targetUrl);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='QueueCache']/method[@name='update' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Calendar'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("update", "(Ljava/lang/String;Ljava/util/Calendar;Ljava/lang/String;)V", "GetUpdate_Ljava_lang_String_Ljava_util_Calendar_Ljava_lang_String_Handler")]
		public virtual unsafe void Update (string queueUrl, global::Java.Util.Calendar urlTtl, string targetUrl)
		{
			// Only the two strings need new local references. The Calendar already has a handle
			// and is passed as is, which is why the finally block frees just two.
			IntPtr native_queueUrl = JNIEnv.NewString (queueUrl);
			IntPtr native_targetUrl = JNIEnv.NewString (targetUrl);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_queueUrl);
				// A null urlTtl reaches Java as null. The argument order must stay queueUrl,
				// urlTtl, targetUrl to match the signature.
				__args [1] = new JniArgumentValue ((urlTtl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) urlTtl).Handle);
				__args [2] = new JniArgumentValue (native_targetUrl);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("update.(Ljava/lang/String;Ljava/util/Calendar;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_queueUrl);
				JNIEnv.DeleteLocalRef (native_targetUrl);
			}
		}

		/// <summary>
		/// Built once per type and shared by all instances. Its JNI class name must match the
		/// Register attribute, and it caches the class and method IDs used by every call above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/syrilor/androidsdk/QueueCache", typeof (global::Com.Syrilor.Androidsdk.QueueCache));

		/// <summary>
		/// Returning this type's members makes base-class code resolve methods against the
		/// QueueCache Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
	}
}
#pragma warning restore CS1591
