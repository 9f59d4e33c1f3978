/*
 * Lets managed code call a Java object of the abstract MPulseBase type by forwarding each
 * overridden property and method to the Java implementation through JNI. Every call goes through
 * the static _members table, which finds each Java method by its "name.signature" key. A call
 * turns its managed arguments into JNI values, makes an abstract Java call on this object and
 * converts any result back to a managed value. Its finally block then deletes the local references
 * it created, or keeps managed argument peers alive until the call has returned.
 */
using System;
using Android.Runtime;
using Com.Lorvetec.Mpulse.Core.Config;
using Java.Interop;
using Java.Lang;

namespace Com.Lorvetec.Mpulse.Core
{
    /// <summary>
    /// DoNotGenerateAcw means no Java wrapper class is generated for this type, so it binds
    /// straight to the existing Java class named here.
    /// </summary>
    [global::Android.Runtime.Register("com/lorvetec/mpulse/core/MPulseBase", DoNotGenerateAcw = true)]
    internal class MPulseBaseInvoker : global::Com.Lorvetec.Mpulse.Core.MPulseBase
	{
		/// <summary>
		/// Each call below looks up its method in this table by a string key of the Java name plus
		/// JNI signature. That key must match the Java class exactly, because a mismatch shows up
		/// only when the call runs, not at build time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/MPulseBase", typeof (MPulseBaseInvoker));

		/// <summary>
		/// Wraps an existing Java reference. The runtime uses it when a Java object must be exposed
		/// as the abstract MPulseBase type, and transfer tells it how to treat the reference it is
		/// given.
		/// </summary>
		public MPulseBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Base-class members resolve their Java methods through this table, so lookups are
			// made against the MPulseBase Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Reports the managed type registered with _members, which the runtime uses as the
			// reference type for this binding.
			get { return _members.ManagedPeerType; }
		}

		public override unsafe string ABTest {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getABTest' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getABTest", "()Ljava/lang/String;", "GetGetABTestHandler")]
			get  {
				// GetString turns the returned Java string into a .NET string, and
				// TransferLocalRef makes it delete the returned local reference. This keeps
				// repeated reads from piling up references.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getABTest.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='setABTest' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setABTest", "(Ljava/lang/String;)V", "GetSetABTest_Ljava_lang_String_Handler")]
			set  {
				const string __id = "setABTest.(Ljava/lang/String;)V";
				// NewString creates a Java string local reference that this setter owns and must
				// delete itself.
				IntPtr native_value = JNIEnv.NewString (value);
				// One argument slot on the stack, matching the one parameter in the JNI signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// The try/finally deletes the string reference even when the Java call throws and
				// the error comes back as a managed exception.
				try {
					_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		public override unsafe string APIKey {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getAPIKey' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getAPIKey", "()Ljava/lang/String;", "GetGetAPIKeyHandler")]
			get  {
				return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getAPIKey.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public override unsafe Com.Lorvetec.Mpulse.Core.Config.MPulseSettings.ActionCollectionBehavior ActionCollectionBehavior {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getActionCollectionBehavior' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getActionCollectionBehavior", "()Lcom/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior;", "GetGetActionCollectionBehaviorHandler")]
			get  {
				// GetObject returns the managed peer for the returned Java enum constant, either
				// one that already exists or a new one, and takes over the returned local
				// reference.
				return global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Config.MPulseSettings.ActionCollectionBehavior> (_members.InstanceMethods.InvokeAbstractObjectMethod ("getActionCollectionBehavior.()Lcom/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='setActionCollectionBehavior' and count(parameter)=1 and parameter[1][@type='com.lorvetec.mpulse.core.config.MPulseSettings.ActionCollectionBehavior']]"
			[global::Android.Runtime.Register ("setActionCollectionBehavior", "(Lcom/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior;)V", "GetSetActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_Handler")]
			set  {
				const string __id = "setActionCollectionBehavior.(Lcom/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The argument holds only the Java handle of value, not the managed object itself.
				__args [0] = new JniArgumentValue (value);
				try {
					_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
				} finally {
					// Keeps the managed peer reachable until the Java call returns, so the garbage
					// collector cannot collect it and release its handle while Java is still using
					// it.
					GC.KeepAlive (value);
				}
			}
		}

		public override unsafe int ActionMaxResources {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getActionMaxResources' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getActionMaxResources", "()I", "GetGetActionMaxResourcesHandler")]
			get  {
				// An int result is a JNI primitive, so there is no reference to convert or free.
				return _members.InstanceMethods.InvokeAbstractInt32Method ("getActionMaxResources.()I", this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='setActionMaxResources' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setActionMaxResources", "(I)V", "GetSetActionMaxResources_IHandler")]
			set  {
				const string __id = "setActionMaxResources.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A primitive argument creates no JNI reference, so this setter needs no
				// try/finally.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			}
		}

		public override unsafe long ActionTimeout {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getActionTimeout' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getActionTimeout", "()J", "GetGetActionTimeoutHandler")]
			get  {
				// A long result maps to the JNI J type and is returned unchanged.
				return _members.InstanceMethods.InvokeAbstractInt64Method ("getActionTimeout.()J", this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='setActionTimeout' and count(parameter)=1 and parameter[1][@type='long']]"
			[global::Android.Runtime.Register ("setActionTimeout", "(J)V", "GetSetActionTimeout_JHandler")]
			set  {
				const string __id = "setActionTimeout.(J)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The long value is passed as a JNI primitive, and nothing needs cleaning up
				// afterwards.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			}
		}

		public override unsafe global::System.Collections.Generic.IDictionary<string, string> DeferredDimensions {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getDeferredDimensions' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getDeferredDimensions", "()Ljava/util/Map;", "GetGetDeferredDimensionsHandler")]
			get  {
				// FromJniHandle exposes the returned java.util.Map as an IDictionary of string
				// keys and values and takes over the local reference. This property has only a
				// getter.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (_members.InstanceMethods.InvokeAbstractObjectMethod ("getDeferredDimensions.()Ljava/util/Map;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public override unsafe global::Java.Net.URL ServerURL {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getServerURL' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getServerURL", "()Ljava/net/URL;", "GetGetServerURLHandler")]
			get  {
				// Returns the managed peer of the Java URL, creating one if needed, and takes over
				// the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Java.Net.URL> (_members.InstanceMethods.InvokeAbstractObjectMethod ("getServerURL.()Ljava/net/URL;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public override unsafe string ViewGroup {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getViewGroup' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getViewGroup", "()Ljava/lang/String;", "GetGetViewGroupHandler")]
			get  {
				// Converts and frees the result in the same way as the ABTest getter.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getViewGroup.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='setViewGroup' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setViewGroup", "(Ljava/lang/String;)V", "GetSetViewGroup_Ljava_lang_String_Handler")]
			set  {
				const string __id = "setViewGroup.(Ljava/lang/String;)V";
				// The string value needs its own local reference, which is deleted in the finally
				// block below.
				IntPtr native_value = JNIEnv.NewString (value);
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				try {
					_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("cancelAction", "()V", "GetCancelActionHandler")]
		public override unsafe void CancelAction ()
		{
			const string __id = "cancelAction.()V";
			// Calls with no arguments pass a null argument pointer.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}
			
		[global::Android.Runtime.Register ("cancelTimer", "(Ljava/lang/String;)V", "GetCancelTimer_Ljava_lang_String_Handler")]
		public override unsafe void CancelTimer (string p0)
		{
			const string __id = "cancelTimer.(Ljava/lang/String;)V";
			// A null-free pattern is not enforced here: whatever p0 holds is converted by
			// NewString and passed on unchecked.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_p0);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("disable", "()V", "GetDisableHandler")]
		public override unsafe void Disable ()
		{
			const string __id = "disable.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}
			
		[global::Android.Runtime.Register ("enable", "()V", "GetEnableHandler")]
		public override unsafe void Enable ()
		{
			const string __id = "enable.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}
			
		[global::Android.Runtime.Register ("getDimensions", "()[Ljava/lang/String;", "GetGetDimensionsHandler")]
		public override unsafe string[] GetDimensions ()
		{
			const string __id = "getDimensions.()[Ljava/lang/String;";
			// GetArray builds a managed array of the given element type from the Java String[] and
			// frees the array reference. The cast is needed because GetArray returns a general
			// Array.
			return (string[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
		}
			
		[global::Android.Runtime.Register ("resetABTest", "()V", "GetResetABTestHandler")]
		public override unsafe void ResetABTest ()
		{
			const string __id = "resetABTest.()V";
			// Calls resetABTest, which takes no arguments, so there is nothing to convert or free.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}
			
		[global::Android.Runtime.Register ("resetAllDimensions", "()V", "GetResetAllDimensionsHandler")]
		public override unsafe void ResetAllDimensions ()
		{
			const string __id = "resetAllDimensions.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}
			
		[global::Android.Runtime.Register ("resetDimension", "(Ljava/lang/String;)V", "GetResetDimension_Ljava_lang_String_Handler")]
		public override unsafe void ResetDimension (string p0)
		{
			const string __id = "resetDimension.(Ljava/lang/String;)V";
			// The dimension name becomes a Java string that is deleted once the call is done.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_p0);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("resetViewGroup", "()V", "GetResetViewGroupHandler")]
		public override unsafe void ResetViewGroup ()
		{
			const string __id = "resetViewGroup.()V";
			// Calls resetViewGroup, which takes no arguments.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}
			
		[global::Android.Runtime.Register ("sendMetric", "(Ljava/lang/String;Ljava/lang/Number;)V", "GetSendMetric_Ljava_lang_String_Ljava_lang_Number_Handler")]
		public override unsafe void SendMetric (string p0, global::Java.Lang.Number p1)
		{
			const string __id = "sendMetric.(Ljava/lang/String;Ljava/lang/Number;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The slot order must match the signature: the string first, then the Number.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_p0);
			// p1 is passed by its Java handle and is kept alive in the finally block.
			__args [1] = new JniArgumentValue (p1);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p1);
			}
		}

		[global::Android.Runtime.Register ("sendMetric", "(Ljava/lang/String;Ljava/lang/Number;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", "GetSendMetric_Ljava_lang_String_Ljava_lang_Number_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_Handler")]
		public override unsafe void SendMetric (string p0, global::Java.Lang.Number p1, global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions p2)
		{
			const string __id = "sendMetric.(Ljava/lang/String;Ljava/lang/Number;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Three slots, in the order string, Number, options object, as the signature requires.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (native_p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p1);
				// Both object arguments are kept alive, and only the string reference is deleted.
				GC.KeepAlive (p2);
			}
		}

		[global::Android.Runtime.Register ("sendTimer", "(Ljava/lang/String;J)V", "GetSendTimer_Ljava_lang_String_JHandler")]
		public override unsafe void SendTimer (string p0, long p1)
		{
			const string __id = "sendTimer.(Ljava/lang/String;J)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_p0);
			// The duration is a primitive long, so only the name string needs cleaning up.
			__args [1] = new JniArgumentValue (p1);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("sendTimer", "(Ljava/lang/String;JLcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", "GetSendTimer_Ljava_lang_String_JLcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_Handler")]
		public override unsafe void SendTimer (string p0, long p1, global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions p2)
		{
			const string __id = "sendTimer.(Ljava/lang/String;JLcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (native_p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Only p2 needs GC.KeepAlive, because p1 is a primitive long and has no managed
				// peer.
				GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Protected, matching the base declaration. The APIKey property above has only a getter,
		/// so this method is the only setter for the key.
		/// </summary>
		[global::Android.Runtime.Register ("setAPIKey", "(Ljava/lang/String;)V", "GetSetAPIKey_Ljava_lang_String_Handler")]
		protected override unsafe void SetAPIKey (string p0)
		{
			const string __id = "setAPIKey.(Ljava/lang/String;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_p0);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("setDimension", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetDimension_Ljava_lang_String_Ljava_lang_String_Handler")]
		public override unsafe void SetDimension (string p0, string p1)
		{
			const string __id = "setDimension.(Ljava/lang/String;Ljava/lang/String;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Each string needs its own local reference, and both are deleted together in the
			// finally block.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_p0);
			__args [1] = new JniArgumentValue (native_p1);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
			
		[global::Android.Runtime.Register ("startAction", "()V", "GetStartActionHandler")]
		public override unsafe void StartAction ()
		{
			const string __id = "startAction.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}
			
		/// <summary>
		/// Java overloads that share a name are told apart only by the signature part of their key,
		/// so each overload builds its own key.
		/// </summary>
		[global::Android.Runtime.Register ("startAction", "(Lcom/lorvetec/mpulse/core/config/MPulseSettings;)V", "GetStartAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_Handler")]
		public override unsafe void StartAction (global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings p0)
		{
			const string __id = "startAction.(Lcom/lorvetec/mpulse/core/config/MPulseSettings;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The settings object is passed by its handle, and its peer is kept alive until the
			// call returns.
			__args [0] = new JniArgumentValue (p0);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("startAction", "(Ljava/lang/String;)V", "GetStartAction_Ljava_lang_String_Handler")]
		public override unsafe void StartAction (string p0)
		{
			const string __id = "startAction.(Ljava/lang/String;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_p0);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("startTimer", "(Ljava/lang/String;)Ljava/lang/String;", "GetStartTimer_Ljava_lang_String_Handler")]
		public override unsafe string StartTimer (string p0)
		{
			const string __id = "startTimer.(Ljava/lang/String;)Ljava/lang/String;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_p0);
			try {
				// The result is converted inside the try block, so the argument reference is
				// deleted only after the return value is already a managed string.
				// TransferLocalRef frees the result's reference.
				JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("startTimer", "(Ljava/lang/String;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)Ljava/lang/String;", "GetStartTimer_Ljava_lang_String_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_Handler")]
		public override unsafe string StartTimer (string p0, global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions p1)
		{
			const string __id = "startTimer.(Ljava/lang/String;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)Ljava/lang/String;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_p0);
			__args [1] = new JniArgumentValue (p1);
			try {
				// Converts and frees the result in the same way as the single-argument overload.
				JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// The options peer stays alive until the call has fully finished.
				GC.KeepAlive (p1);
			}
		}

		[global::Android.Runtime.Register ("stopAction", "()V", "GetStopActionHandler")]
		public override unsafe void StopAction ()
		{
			const string __id = "stopAction.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}
			
		[global::Android.Runtime.Register ("stopTimer", "(Ljava/lang/String;)V", "GetStopTimer_Ljava_lang_String_Handler")]
		public override unsafe void StopTimer (string p0)
		{
			const string __id = "stopTimer.(Ljava/lang/String;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_p0);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("stopTimer", "(Ljava/lang/String;Z)V", "GetStopTimer_Ljava_lang_String_ZHandler")]
		public override unsafe void StopTimer (string p0, bool p1)
		{
			const string __id = "stopTimer.(Ljava/lang/String;Z)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_p0);
			// The bool is sent as a JNI boolean, matching the Z in the signature.
			__args [1] = new JniArgumentValue (p1);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("updateSettings", "(Lcom/lorvetec/mpulse/core/config/MPulseSettings;)V", "GetUpdateSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_Handler")]
		public override unsafe void UpdateSettings (global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings p0)
		{
			const string __id = "updateSettings.(Lcom/lorvetec/mpulse/core/config/MPulseSettings;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Passes the settings object by its handle. The GC.KeepAlive in the finally block
			// stops it from being collected during the call.
			__args [0] = new JniArgumentValue (p0);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

	}
}
