using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Android.Filter {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPPatternFilterGeneric']"
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/android/filter/MPPatternFilterGeneric", DoNotGenerateAcw=true)]
	public class MPPatternFilterGeneric : global::Java.Lang.Object, global::Com.Lorvetec.Mpulse.Android.Filter.IMPPatternFilter {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/android/filter/MPPatternFilterGeneric", typeof (MPPatternFilterGeneric));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected MPPatternFilterGeneric (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPPatternFilterGeneric']/constructor[@name='MPPatternFilterGeneric' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.lorvetec.mpulse.android.filter.CallableFilterMatcher']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/lorvetec/mpulse/android/filter/CallableFilterMatcher;)V", "")]
		public unsafe MPPatternFilterGeneric (string? p0, string? p1, string? p2, global::Com.Lorvetec.Mpulse.Android.Filter.ICallableFilterMatcher? p3)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue ((p3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/lorvetec/mpulse/android/filter/CallableFilterMatcher;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/lorvetec/mpulse/android/filter/CallableFilterMatcher;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				GC.KeepAlive (p3);
			}
		}

		static Delegate cb_getCallable;
#pragma warning disable 0169
		static Delegate GetGetCallableHandler ()
		{
			if (cb_getCallable == null)
				cb_getCallable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCallable);
			return cb_getCallable;
		}

		static IntPtr n_GetCallable (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Filter.MPPatternFilterGeneric> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Callable);
		}
#pragma warning restore 0169

		static Delegate cb_setCallable_Lcom_lorvetec_mpulse_android_filter_CallableFilterMatcher_;
#pragma warning disable 0169
		static Delegate GetSetCallable_Lcom_lorvetec_mpulse_android_filter_CallableFilterMatcher_Handler ()
		{
			if (cb_setCallable_Lcom_lorvetec_mpulse_android_filter_CallableFilterMatcher_ == null)
				cb_setCallable_Lcom_lorvetec_mpulse_android_filter_CallableFilterMatcher_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCallable_Lcom_lorvetec_mpulse_android_filter_CallableFilterMatcher_);
			return cb_setCallable_Lcom_lorvetec_mpulse_android_filter_CallableFilterMatcher_;
		}

		static void n_SetCallable_Lcom_lorvetec_mpulse_android_filter_CallableFilterMatcher_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Filter.MPPatternFilterGeneric> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Filter.ICallableFilterMatcher> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Callable = p0;
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Lorvetec.Mpulse.Android.Filter.ICallableFilterMatcher? Callable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPPatternFilterGeneric']/method[@name='getCallable' and count(parameter)=0]"
			[Register ("getCallable", "()Lcom/lorvetec/mpulse/android/filter/CallableFilterMatcher;", "GetGetCallableHandler")]
			get {
				const string __id = "getCallable.()Lcom/lorvetec/mpulse/android/filter/CallableFilterMatcher;";
		
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Filter.ICallableFilterMatcher> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPPatternFilterGeneric']/method[@name='setCallable' and count(parameter)=1 and parameter[1][@type='com.lorvetec.mpulse.android.filter.CallableFilterMatcher']]"
			[Register ("setCallable", "(Lcom/lorvetec/mpulse/android/filter/CallableFilterMatcher;)V", "GetSetCallable_Lcom_lorvetec_mpulse_android_filter_CallableFilterMatcher_Handler")]
			set {
				const string __id = "setCallable.(Lcom/lorvetec/mpulse/android/filter/CallableFilterMatcher;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		static Delegate cb_getFilterName;
#pragma warning disable 0169
		static Delegate GetGetFilterNameHandler ()
		{
			if (cb_getFilterName == null)
				cb_getFilterName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFilterName);
			return cb_getFilterName;
		}

		static IntPtr n_GetFilterName (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Filter.MPPatternFilterGeneric> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.NewString (__this.FilterName);
		}
#pragma warning restore 0169

		static Delegate cb_setFilterName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetFilterName_Ljava_lang_String_Handler ()
		{
			if (cb_setFilterName_Ljava_lang_String_ == null)
				cb_setFilterName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetFilterName_Ljava_lang_String_);
			return cb_setFilterName_Ljava_lang_String_;
		}

		static void n_SetFilterName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Filter.MPPatternFilterGeneric> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.FilterName = p0;
		}
#pragma warning restore 0169

		public virtual unsafe string FilterName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPPatternFilterGeneric']/method[@name='getFilterName' and count(parameter)=0]"
			[Register ("getFilterName", "()Ljava/lang/String;", "GetGetFilterNameHandler")]
			get {
				const string __id = "getFilterName.()Ljava/lang/String;";
		
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPPatternFilterGeneric']/method[@name='setFilterName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setFilterName", "(Ljava/lang/String;)V", "GetSetFilterName_Ljava_lang_String_Handler")]
			set {
				const string __id = "setFilterName.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getViewGroup;
#pragma warning disable 0169
		static Delegate GetGetViewGroupHandler ()
		{
			if (cb_getViewGroup == null)
				cb_getViewGroup = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetViewGroup);
			return cb_getViewGroup;
		}

		static IntPtr n_GetViewGroup (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Filter.MPPatternFilterGeneric> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.NewString (__this.ViewGroup);
		}
#pragma warning restore 0169

		static Delegate cb_setViewGroup_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetViewGroup_Ljava_lang_String_Handler ()
		{
			if (cb_setViewGroup_Ljava_lang_String_ == null)
				cb_setViewGroup_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetViewGroup_Ljava_lang_String_);
			return cb_setViewGroup_Ljava_lang_String_;
		}

		static void n_SetViewGroup_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Filter.MPPatternFilterGeneric> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ViewGroup = p0;
		}
#pragma warning restore 0169

		public virtual unsafe string ViewGroup {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPPatternFilterGeneric']/method[@name='getViewGroup' and count(parameter)=0]"
			[Register ("getViewGroup", "()Ljava/lang/String;", "GetGetViewGroupHandler")]
			get {
				const string __id = "getViewGroup.()Ljava/lang/String;";
		
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPPatternFilterGeneric']/method[@name='setViewGroup' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setViewGroup", "(Ljava/lang/String;)V", "GetSetViewGroup_Ljava_lang_String_Handler")]
			set {
				const string __id = "setViewGroup.(Ljava/lang/String;)V";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getPattern;
#pragma warning disable 0169
		static Delegate GetGetPatternHandler ()
		{
			if (cb_getPattern == null)
				cb_getPattern = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPattern);
			return cb_getPattern;
		}

		static IntPtr n_GetPattern (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Filter.MPPatternFilterGeneric> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetPattern ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPPatternFilterGeneric']/method[@name='getPattern' and count(parameter)=0]"
		[Register ("getPattern", "()Ljava/util/regex/Pattern;", "GetGetPatternHandler")]
		public virtual unsafe global::Java.Util.Regex.Pattern? GetPattern ()
		{
			const string __id = "getPattern.()Ljava/util/regex/Pattern;";
		
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Util.Regex.Pattern> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_match_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_;
#pragma warning disable 0169
		static Delegate GetMatch_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Handler ()
		{
			if (cb_match_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_ == null)
				cb_match_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Match_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_);
			return cb_match_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_;
		}

		static IntPtr n_Match_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Filter.MPPatternFilterGeneric> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon> (native_p0, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Match (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPPatternFilterGeneric']/method[@name='match' and count(parameter)=1 and parameter[1][@type='com.lorvetec.mpulse.core.beacons.MPBeacon']]"
		[Register ("match", "(Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)Lcom/lorvetec/mpulse/core/filter/MPFilterResult;", "GetMatch_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Handler")]
		public virtual unsafe global::Com.Lorvetec.Mpulse.Core.Filter.MPFilterResult? Match (global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon? p0)
		{
			const string __id = "match.(Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)Lcom/lorvetec/mpulse/core/filter/MPFilterResult;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Filter.MPFilterResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		static Delegate cb_setPattern_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetPattern_Ljava_lang_String_Handler ()
		{
			if (cb_setPattern_Ljava_lang_String_ == null)
				cb_setPattern_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPattern_Ljava_lang_String_);
			return cb_setPattern_Ljava_lang_String_;
		}

		static void n_SetPattern_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Filter.MPPatternFilterGeneric> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetPattern (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPPatternFilterGeneric']/method[@name='setPattern' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setPattern", "(Ljava/lang/String;)V", "GetSetPattern_Ljava_lang_String_Handler")]
		public virtual unsafe void SetPattern (string? p0)
		{
			const string __id = "setPattern.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
