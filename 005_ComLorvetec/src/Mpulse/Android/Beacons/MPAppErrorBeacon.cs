/*
 * Wraps the Java class com/lorvetec/mpulse/android/beacons/MPAppErrorBeacon so managed code can
 * fill in and send app error beacons through JNI. Every property accessor and instance method
 * forwards to the Java method of the same name. The Java method is looked up in the shared static
 * _members table by a "name.signature" string, and strings, lists and object arguments are
 * converted to and from JNI handles along the way. Each Java method also has a connector: a cached
 * delegate plus an n_ callback that turns an incoming JNI call back into the managed member, so a
 * managed override of a virtual member can serve calls made from Java. Code, ColumnNumber and
 * LineNumber are read as Java Integer objects but written through SetCode, SetColumnNumber and
 * SetLineNumber with plain ints. SendBeacon is a static call that passes thirteen values at once
 * without needing an instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Android.Beacons
{
	/// <summary>
	/// <para>Represent an app error beacon.</para>
	/// <para>An app error beacon is used to communicate javascript errors. These errors could be arbitrary exceptions
	/// (like <seealso cref="Exception"/> in C#).</para>
	/// <para>Example:</para>
	/// <para>/* * Creating an app error beacon with type EXECUTION_ERROR * via APP * from COMPONENT. * * @throws
	/// MalformedURLException */ MPAppErrorBeacon beacon = new MPAppErrorBeacon();
	/// beacon.setSource(BeaconErrorSource.COMPONENT); beacon.setVia(BeaconErrorVia.APP);
	/// beacon.setType("EXECUTION");
	/// beacon.setMessage("Sample message"); beacon.setClassName("SignalJSBridge");
	/// </para>
	/// <para>beacon.setExtra("This is little description");</para>
	/// <para>/ Setting the frames of event /</para>
	/// <para>BeaconErrorFrame frame = BeaconErrorFrame.EXPOSE(); frame.setColumnNumber(2); frame.setAsync(true);
	/// frame.setEval(true); frame.setLineFunctionName("error");
	/// frame.setName("Arithmetic");</para>
	/// <para>List&lt;BeaconErrorFrame&gt; frames = new List&lt;BeaconErrorFrame&gt;();</para>
	/// <para>frames.add(frame);</para>
	/// <para>/ Setting the sample trigger event /</para>
	/// <para>BeaconEvent event = BeaconEvent.EXPOSE(); event.setName("click"); event.setChecksum("De2ed634");
	/// event.setStage("Ready"); event.setTrusted(true);</para>
	/// <para>List&lt;BeaconEvent&gt; events = new List&lt;BeaconEvent&gt;();</para>
	/// <para>events.add(event);</para>
	/// <para>beacon.setStack(Log.getStackTraceString(e)); beacon.setFrames(frames); beacon.setEvents(events);</para>
	/// </summary>
	/// <seealso cref="Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon"/>
	[global::Android.Runtime.Register("com/lorvetec/mpulse/android/beacons/MPAppErrorBeacon", DoNotGenerateAcw = true)]
	public class MPAppErrorBeacon : global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon
	{
		/// <summary>
		/// Single static JNI member table for this class, shared by all instances. It resolves the
		/// Java class by its JNI name, and every accessor and method below looks up its Java
		/// counterpart in it by a "name.signature" string.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("com/lorvetec/mpulse/android/beacons/MPAppErrorBeacon", typeof(MPAppErrorBeacon));

		/// <summary>
		/// Raw handle of the resolved Java class, for internal code that needs the class reference
		/// rather than an instance.
		/// </summary>
		internal static IntPtr class_ref
		{
			get
			{
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this class's member table in place of the base class's, so the invocation
		/// helpers resolve methods against the MPAppErrorBeacon Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers
		{
			get
			{
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and managed type this wrapper
		/// binds. The runtime compares them with the actual object to decide how a call is
		/// dispatched when a managed subclass is involved.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass
		{
			get
			{
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass, taken from the same member table so the two
		/// always describe the same binding.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override Type ThresholdType
		{
			get
			{
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating a new one, for example when
		/// GetObject&lt;MPAppErrorBeacon&gt; in the callbacks below turns a JNI handle into a
		/// managed object. transfer says whether the new wrapper takes over that reference.
		/// </summary>
		protected MPAppErrorBeacon(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java object through its no-argument constructor. The base call passes
		/// IntPtr.Zero, so no peer exists yet, and the three steps below must run in order:
		/// allocate, attach the handle, then run the Java constructor.
		/// </summary>
		[Register(".ctor", "()V", "")]
		public unsafe MPAppErrorBeacon() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a peer handle is already attached by the time this body runs, so
			// one managed object is never bound to two Java objects.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() rather than this class lets a managed subclass allocate the Java
			// type that belongs to that subclass.
			var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
			// Takes ownership of the local reference returned by the allocation. The handle must
			// be set before the next step, because that step needs this object's peer.
			SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java ()V constructor on the object that is now bound to this wrapper.
			_members.InstanceMethods.FinishCreateInstance("()V", this, null);
		}

		/// <summary>
		/// Cached connector delegate for getClassName. It stays null until its handler method is
		/// first called.
		/// </summary>
		static Delegate cb_getClassName;

		/// <summary>
		/// Named as the connector in the Register attribute on the ClassName getter. The first call
		/// wraps n_GetClassName with JNINativeWrapper.CreateDelegate and stores the result; later
		/// calls return the same delegate. Every Get...Handler method below follows this lazy
		/// create-and-cache pattern.
		/// </summary>
		static Delegate GetGetClassNameHandler()
		{
			if (cb_getClassName == null)
				cb_getClassName = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_L(n_GetClassName));
			return cb_getClassName;
		}

		/// <summary>
		/// Runs when Java calls getClassName on a managed peer. It finds the managed wrapper for
		/// native__this without taking over the caller's reference, reads ClassName (possibly an
		/// override), and returns it as a new Java string handle.
		/// </summary>
		static IntPtr n_GetClassName(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString(__this.ClassName);
		}

		static Delegate cb_setClassName_Ljava_lang_String_;

		/// <summary>
		/// Lazily creates and caches the connector for setClassName, in the same way as
		/// GetGetClassNameHandler.
		/// </summary>
		static Delegate GetSetClassName_Ljava_lang_String_Handler()
		{
			if (cb_setClassName_Ljava_lang_String_ == null)
				cb_setClassName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_V(n_SetClassName_Ljava_lang_String_));
			return cb_setClassName_Ljava_lang_String_;
		}

		/// <summary>
		/// Reverse of n_GetClassName: it converts the incoming Java string to a managed string
		/// while the JNI caller keeps ownership of the reference, then assigns it through the
		/// ClassName setter so any override runs.
		/// </summary>
		static void n_SetClassName_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ClassName = p0;
		}

		/// <summary>
		/// Defines the class name to report for the error.
		/// </summary>
		public virtual unsafe string ClassName
		{
		[global::Android.Runtime.Register("getClassName", "()Ljava/lang/String;", "GetGetClassNameHandler")]
			get
			{
				// Calls Java getClassName and converts the returned local reference to a managed
				// string. TransferLocalRef lets the conversion release that reference, and a Java
				// null comes back as a managed null.
				return global::Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod("getClassName.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

		[global::Android.Runtime.Register("setClassName", "(Ljava/lang/String;)V", "GetSetClassName_Ljava_lang_String_Handler")]
			set
			{
				// Creates a temporary Java string from value that lives only for the duration of
				// this call.
				IntPtr native_value = JNIEnv.NewString(value);
				try
				{
					// One stack-allocated argument slot, matching the single parameter in the
					// (Ljava/lang/String;)V signature. The slot disappears when the setter
					// returns.
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					__args[0] = new JniArgumentValue(native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod("setClassName.(Ljava/lang/String;)V", this, __args);
				}
				finally
				{
					// Deletes the temporary Java string even if the call throws, so repeated
					// assignments do not pile up local references.
					global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
				}
			}
		}

		static Delegate cb_getCode;

		/// <summary>
		/// Connector for getCode, created once and then reused.
		/// </summary>
		static Delegate GetGetCodeHandler()
		{
			if (cb_getCode == null)
				cb_getCode = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_L(n_GetCode));
			return cb_getCode;
		}

		/// <summary>
		/// Converts the Java Integer read from Code into a local handle for the JNI caller.
		/// </summary>
		static IntPtr n_GetCode(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(__this.Code);
		}

		/// <summary>
		/// Represents the error code.
		/// </summary>
		public virtual unsafe global::Java.Lang.Integer Code
		{
		[global::Android.Runtime.Register("getCode", "()Ljava/lang/Integer;", "GetGetCodeHandler")]
			get
			{
				// Code has no property setter. It is read here as a Java Integer object, so the
				// result is a reference type and can be null; writes go through SetCode(int)
				// further down.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer>(_members.InstanceMethods.InvokeVirtualObjectMethod("getCode.()Ljava/lang/Integer;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getColumnNumber;

		static Delegate GetGetColumnNumberHandler()
		{
			// Connector for getColumnNumber, cached after the first request.
			if (cb_getColumnNumber == null)
				cb_getColumnNumber = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_L(n_GetColumnNumber));
			return cb_getColumnNumber;
		}

		static IntPtr n_GetColumnNumber(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same as n_GetCode, but for ColumnNumber.
			return JNIEnv.ToLocalJniHandle(__this.ColumnNumber);
		}

		/// <summary>
		/// Represents a column number.
		/// </summary>
		public virtual unsafe global::Java.Lang.Integer ColumnNumber
		{
		[global::Android.Runtime.Register("getColumnNumber", "()Ljava/lang/Integer;", "GetGetColumnNumberHandler")]
			get
			{
				// Same shape as Code: read here as a Java Integer and written only through
				// SetColumnNumber(int).
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer>(_members.InstanceMethods.InvokeVirtualObjectMethod("getColumnNumber.()Ljava/lang/Integer;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getCount;

		static Delegate GetGetCountHandler()
		{
			// Uses the _JniMarshal_PP_I shape because getCount returns a primitive int rather than
			// an object handle.
			if (cb_getCount == null)
				cb_getCount = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_I(n_GetCount));
			return cb_getCount;
		}

		/// <summary>
		/// Count is a primitive int, so unlike the Integer getters this callback returns the value
		/// directly, with no handle conversion.
		/// </summary>
		static int n_GetCount(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Count;
		}

		static Delegate cb_setCount_I;

		static Delegate GetSetCount_IHandler()
		{
			// Connector for setCount; the _JniMarshal_PPI_V shape takes an int argument and
			// returns nothing.
			if (cb_setCount_I == null)
				cb_setCount_I = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPI_V(n_SetCount_I));
			return cb_setCount_I;
		}

		/// <summary>
		/// Receives the int by value, so no reference ownership is involved.
		/// </summary>
		static void n_SetCount_I(IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Count = p0;
		}

		/// <summary>
		/// Represents the count of the errors.
		/// </summary>
		public virtual unsafe int Count
		{
		[global::Android.Runtime.Register("getCount", "()I", "GetGetCountHandler")]
			get
			{
				// Returns the Java int unchanged; no Java object or reference is created.
				return _members.InstanceMethods.InvokeVirtualInt32Method("getCount.()I", this, null);
			}

		[global::Android.Runtime.Register("setCount", "(I)V", "GetSetCount_IHandler")]
			set
			{
				// For example, Count = 3 stores 3 in the one argument slot as a JNI int and calls
				// setCount(I)V. No try/finally is needed because nothing is allocated on the Java
				// side.
				JniArgumentValue* __args = stackalloc JniArgumentValue[1];
				__args[0] = new JniArgumentValue(value);
				_members.InstanceMethods.InvokeVirtualVoidMethod("setCount.(I)V", this, __args);
			}
		}

		static Delegate cb_getEvents;

		static Delegate GetGetEventsHandler()
		{
			// Connector for getEvents, cached after the first request.
			if (cb_getEvents == null)
				cb_getEvents = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_L(n_GetEvents));
			return cb_getEvents;
		}

		/// <summary>
		/// Converts the managed Events list to a java.util.List handle and returns it as a local
		/// reference to the Java caller.
		/// </summary>
		static IntPtr n_GetEvents(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEvent>.ToLocalJniHandle(__this.Events);
		}

		static Delegate cb_setEvents_Ljava_util_List_;

		static Delegate GetSetEvents_Ljava_util_List_Handler()
		{
			// Connector for setEvents, created and cached on first use.
			if (cb_setEvents_Ljava_util_List_ == null)
				cb_setEvents_Ljava_util_List_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_V(n_SetEvents_Ljava_util_List_));
			return cb_setEvents_Ljava_util_List_;
		}

		static void n_SetEvents_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the incoming java.util.List into a managed IList of BeaconEvent without taking
			// over the caller's reference, then assigns it through the Events setter.
			var p0 = global::Android.Runtime.JavaList<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEvent>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Events = p0;
		}

		/// <summary>
		/// Represents the list of browser events.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEvent> Events
		{
		[global::Android.Runtime.Register("getEvents", "()Ljava/util/List;", "GetGetEventsHandler")]
			get
			{
				// Calls getEvents and turns the returned java.util.List reference into a managed
				// IList<BeaconEvent>, taking ownership of that local reference.
				return global::Android.Runtime.JavaList<Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEvent>.FromJniHandle(_members.InstanceMethods.InvokeVirtualObjectMethod("getEvents.()Ljava/util/List;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

		[global::Android.Runtime.Register("setEvents", "(Ljava/util/List;)V", "GetSetEvents_Ljava_util_List_Handler")]
			set
			{
				// Converts the managed list to a Java list handle before the call. The handle is a
				// local reference that this setter owns and must delete.
				IntPtr native_value = global::Android.Runtime.JavaList<Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEvent>.ToLocalJniHandle(value);
				try
				{
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					__args[0] = new JniArgumentValue(native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod("setEvents.(Ljava/util/List;)V", this, __args);
				}
				finally
				{
					// Runs whether or not the Java call throws, so the list handle is always
					// released.
					global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
					// Keeps the managed list reachable until setEvents has returned, so the
					// garbage collector cannot reclaim it while its converted form is still in
					// use.
					GC.KeepAlive(value);
				}
			}
		}

		static Delegate cb_getExtra;

		static Delegate GetGetExtraHandler()
		{
			// Connector for getExtra, following the same lazy caching as the other handlers.
			if (cb_getExtra == null)
				cb_getExtra = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_L(n_GetExtra));
			return cb_getExtra;
		}

		static IntPtr n_GetExtra(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same as n_GetClassName, but for Extra.
			return JNIEnv.NewString(__this.Extra);
		}

		static Delegate cb_setExtra_Ljava_lang_String_;

		static Delegate GetSetExtra_Ljava_lang_String_Handler()
		{
			if (cb_setExtra_Ljava_lang_String_ == null)
				cb_setExtra_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_V(n_SetExtra_Ljava_lang_String_));
			return cb_setExtra_Ljava_lang_String_;
		}

		static void n_SetExtra_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming reference stays owned by the JNI caller; only the managed copy of the
			// text is kept.
			var p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Extra = p0;
		}

		/// <summary>
		/// Extra data or message associated with this error
		/// </summary>
		public virtual unsafe string Extra
		{
		[global::Android.Runtime.Register("getExtra", "()Ljava/lang/String;", "GetGetExtraHandler")]
			get
			{
				// Reads getExtra; a Java null comes back as a managed null.
				return global::Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod("getExtra.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

		[global::Android.Runtime.Register("setExtra", "(Ljava/lang/String;)V", "GetSetExtra_Ljava_lang_String_Handler")]
			set
			{
				// Temporary Java string for the argument, deleted in the finally block below.
				IntPtr native_value = JNIEnv.NewString(value);
				try
				{
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					__args[0] = new JniArgumentValue(native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod("setExtra.(Ljava/lang/String;)V", this, __args);
				}
				finally
				{
					global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
				}
			}
		}

		static Delegate cb_getFileName;

		static Delegate GetGetFileNameHandler()
		{
			// Connector for getFileName.
			if (cb_getFileName == null)
				cb_getFileName = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_L(n_GetFileName));
			return cb_getFileName;
		}

		static IntPtr n_GetFileName(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns FileName to the Java caller as a new Java string handle.
			return JNIEnv.NewString(__this.FileName);
		}

		static Delegate cb_setFileName_Ljava_lang_String_;

		static Delegate GetSetFileName_Ljava_lang_String_Handler()
		{
			if (cb_setFileName_Ljava_lang_String_ == null)
				cb_setFileName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_V(n_SetFileName_Ljava_lang_String_));
			return cb_setFileName_Ljava_lang_String_;
		}

		static void n_SetFileName_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Java string and hands it to the FileName setter so any override runs.
			var p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.FileName = p0;
		}

		/// <summary>
		/// Represents the name of the file associated with the error.
		/// </summary>
		public virtual unsafe string FileName
		{
		[global::Android.Runtime.Register("getFileName", "()Ljava/lang/String;", "GetGetFileNameHandler")]
			get
			{
				// Reads getFileName and releases the returned local reference as part of the
				// conversion.
				return global::Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod("getFileName.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

		[global::Android.Runtime.Register("setFileName", "(Ljava/lang/String;)V", "GetSetFileName_Ljava_lang_String_Handler")]
			set
			{
				IntPtr native_value = JNIEnv.NewString(value);
				try
				{
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					__args[0] = new JniArgumentValue(native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod("setFileName.(Ljava/lang/String;)V", this, __args);
				}
				finally
				{
					// Frees the temporary Java string on both success and failure.
					global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
				}
			}
		}

		static Delegate cb_getFrames;

		static Delegate GetGetFramesHandler()
		{
			// Connector for getFrames, cached on first request.
			if (cb_getFrames == null)
				cb_getFrames = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_L(n_GetFrames));
			return cb_getFrames;
		}

		static IntPtr n_GetFrames(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed Frames list to a java.util.List handle for the Java caller, as
			// n_GetEvents does for events.
			return global::Android.Runtime.JavaList<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame>.ToLocalJniHandle(__this.Frames);
		}

		static Delegate cb_setFrames_Ljava_util_List_;

		static Delegate GetSetFrames_Ljava_util_List_Handler()
		{
			if (cb_setFrames_Ljava_util_List_ == null)
				cb_setFrames_Ljava_util_List_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_V(n_SetFrames_Ljava_util_List_));
			return cb_setFrames_Ljava_util_List_;
		}

		static void n_SetFrames_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the incoming java.util.List into a managed IList of BeaconErrorFrame without
			// taking over the caller's reference.
			var p0 = global::Android.Runtime.JavaList<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Frames = p0;
		}

		/// <summary>
		/// Represents the array containing the error frames.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame> Frames
		{
		[global::Android.Runtime.Register("getFrames", "()Ljava/util/List;", "GetGetFramesHandler")]
			get
			{
				// Calls getFrames and wraps the returned list reference as an
				// IList<BeaconErrorFrame>, taking ownership of it.
				return global::Android.Runtime.JavaList<Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame>.FromJniHandle(_members.InstanceMethods.InvokeVirtualObjectMethod("getFrames.()Ljava/util/List;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

		[global::Android.Runtime.Register("setFrames", "(Ljava/util/List;)V", "GetSetFrames_Ljava_util_List_Handler")]
			set
			{
				// Local Java list handle owned by this setter and deleted in the finally block.
				IntPtr native_value = global::Android.Runtime.JavaList<Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame>.ToLocalJniHandle(value);
				try
				{
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					__args[0] = new JniArgumentValue(native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod("setFrames.(Ljava/util/List;)V", this, __args);
				}
				finally
				{
					global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
					// Keeps the managed frame list reachable until after setFrames returns.
					GC.KeepAlive(value);
				}
			}
		}

		static Delegate cb_getFunctionName;

		static Delegate GetGetFunctionNameHandler()
		{
			// Connector for getFunctionName.
			if (cb_getFunctionName == null)
				cb_getFunctionName = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_L(n_GetFunctionName));
			return cb_getFunctionName;
		}

		static IntPtr n_GetFunctionName(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns FunctionName as a new Java string handle.
			return JNIEnv.NewString(__this.FunctionName);
		}

		static Delegate cb_setFunctionName_Ljava_lang_String_;

		static Delegate GetSetFunctionName_Ljava_lang_String_Handler()
		{
			if (cb_setFunctionName_Ljava_lang_String_ == null)
				cb_setFunctionName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_V(n_SetFunctionName_Ljava_lang_String_));
			return cb_setFunctionName_Ljava_lang_String_;
		}

		static void n_SetFunctionName_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
			// Assigns through the FunctionName setter so a managed override sees calls made from
			// Java.
			__this.FunctionName = p0;
		}

		/// <summary>
		/// Represents the name of the function.
		/// </summary>
		public virtual unsafe string FunctionName
		{
		[global::Android.Runtime.Register("getFunctionName", "()Ljava/lang/String;", "GetGetFunctionNameHandler")]
			get
			{
				// Reads getFunctionName and converts the result, releasing the local reference.
				return global::Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod("getFunctionName.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

		[global::Android.Runtime.Register("setFunctionName", "(Ljava/lang/String;)V", "GetSetFunctionName_Ljava_lang_String_Handler")]
			set
			{
				IntPtr native_value = JNIEnv.NewString(value);
				try
				{
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					__args[0] = new JniArgumentValue(native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod("setFunctionName.(Ljava/lang/String;)V", this, __args);
				}
				finally
				{
					// Frees the temporary Java string even when the call throws.
					global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
				}
			}
		}

		static Delegate cb_getLineNumber;

		static Delegate GetGetLineNumberHandler()
		{
			// Connector for getLineNumber.
			if (cb_getLineNumber == null)
				cb_getLineNumber = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_L(n_GetLineNumber));
			return cb_getLineNumber;
		}

		static IntPtr n_GetLineNumber(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Java Integer read from LineNumber into a local handle for the caller.
			return JNIEnv.ToLocalJniHandle(__this.LineNumber);
		}

		/// <summary>
		/// Represents a line number.
		/// </summary>
		public virtual unsafe global::Java.Lang.Integer LineNumber
		{
		[global::Android.Runtime.Register("getLineNumber", "()Ljava/lang/Integer;", "GetGetLineNumberHandler")]
			get
			{
				// Read-only as a property, like Code: returns a Java Integer that can be null,
				// while writes go through SetLineNumber(int).
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer>(_members.InstanceMethods.InvokeVirtualObjectMethod("getLineNumber.()Ljava/lang/Integer;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getMessage;

		static Delegate GetGetMessageHandler()
		{
			// Connector for getMessage.
			if (cb_getMessage == null)
				cb_getMessage = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_L(n_GetMessage));
			return cb_getMessage;
		}

		static IntPtr n_GetMessage(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns Message to Java as a new string handle.
			return JNIEnv.NewString(__this.Message);
		}

		static Delegate cb_setMessage_Ljava_lang_String_;

		static Delegate GetSetMessage_Ljava_lang_String_Handler()
		{
			if (cb_setMessage_Ljava_lang_String_ == null)
				cb_setMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_V(n_SetMessage_Ljava_lang_String_));
			return cb_setMessage_Ljava_lang_String_;
		}

		static void n_SetMessage_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
			// Stores the converted text through the Message setter.
			__this.Message = p0;
		}

		/// <summary>
		/// <para>
		/// Represents the actual error message returned from the exception.
		/// </para>
		/// <para>
		/// For C#, <seealso cref="Exception.Message"/>.
		/// </para>
		/// </summary>
		public virtual unsafe string Message
		{
		[global::Android.Runtime.Register("getMessage", "()Ljava/lang/String;", "GetGetMessageHandler")]
			get
			{
				// Reads getMessage; the returned local reference is released during conversion.
				return global::Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod("getMessage.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

		[global::Android.Runtime.Register("setMessage", "(Ljava/lang/String;)V", "GetSetMessage_Ljava_lang_String_Handler")]
			set
			{
				IntPtr native_value = JNIEnv.NewString(value);
				try
				{
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					__args[0] = new JniArgumentValue(native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod("setMessage.(Ljava/lang/String;)V", this, __args);
				}
				finally
				{
					// Frees the temporary Java string on both success and failure.
					global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
				}
			}
		}

		static Delegate cb_getSource;

		static Delegate GetGetSourceHandler()
		{
			// Connector for getSource.
			if (cb_getSource == null)
				cb_getSource = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_L(n_GetSource));
			return cb_getSource;
		}

		static IntPtr n_GetSource(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Source wrapper into a local handle for the Java caller.
			return JNIEnv.ToLocalJniHandle(__this.Source);
		}

		static Delegate cb_setSource_Lcom_lorvetec_mpulse_core_beacons_collector_BeaconErrorSource_;

		static Delegate GetSetSource_Lcom_lorvetec_mpulse_core_beacons_collector_BeaconErrorSource_Handler()
		{
			if (cb_setSource_Lcom_lorvetec_mpulse_core_beacons_collector_BeaconErrorSource_ == null)
				cb_setSource_Lcom_lorvetec_mpulse_core_beacons_collector_BeaconErrorSource_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_V(n_SetSource_Lcom_lorvetec_mpulse_core_beacons_collector_BeaconErrorSource_));
			return cb_setSource_Lcom_lorvetec_mpulse_core_beacons_collector_BeaconErrorSource_;
		}

		static void n_SetSource_Lcom_lorvetec_mpulse_core_beacons_collector_BeaconErrorSource_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Looks up or creates the managed BeaconErrorSource wrapper for the incoming handle
			// without taking ownership of it.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorSource>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Source = p0;
		}

		/// <summary>
		/// Represents the source of the beacon.
		/// </summary>
		public virtual unsafe global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorSource Source
		{
		[global::Android.Runtime.Register("getSource", "()Lcom/lorvetec/mpulse/core/beacons/collector/BeaconErrorSource;", "GetGetSourceHandler")]
			get
			{
				// Returns the managed wrapper for the Java BeaconErrorSource object, taking over
				// the local reference returned by the call.
				return global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorSource>(_members.InstanceMethods.InvokeVirtualObjectMethod("getSource.()Lcom/lorvetec/mpulse/core/beacons/collector/BeaconErrorSource;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

		[global::Android.Runtime.Register("setSource", "(Lcom/lorvetec/mpulse/core/beacons/collector/BeaconErrorSource;)V", "GetSetSource_Lcom_lorvetec_mpulse_core_beacons_collector_BeaconErrorSource_Handler")]
			set
			{
				// No Java object is created here, so the finally block only keeps value alive;
				// there is no local reference to delete.
				try
				{
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					// A null source is sent to Java as a null reference (IntPtr.Zero); otherwise
					// the existing wrapper's handle is passed as is.
					__args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((global::Java.Lang.Object)value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod("setSource.(Lcom/lorvetec/mpulse/core/beacons/collector/BeaconErrorSource;)V", this, __args);
				}
				finally
				{
					// Keeps value from being finalized, which could release its handle, before
					// setSource has returned.
					GC.KeepAlive(value);
				}
			}
		}

		static Delegate cb_getStack;

		static Delegate GetGetStackHandler()
		{
			// Connector for getStack.
			if (cb_getStack == null)
				cb_getStack = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_L(n_GetStack));
			return cb_getStack;
		}

		static IntPtr n_GetStack(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns Stack to Java as a new string handle.
			return JNIEnv.NewString(__this.Stack);
		}

		static Delegate cb_setStack_Ljava_lang_String_;

		static Delegate GetSetStack_Ljava_lang_String_Handler()
		{
			if (cb_setStack_Ljava_lang_String_ == null)
				cb_setStack_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_V(n_SetStack_Ljava_lang_String_));
			return cb_setStack_Ljava_lang_String_;
		}

		static void n_SetStack_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
			// Stores the converted stack text through the Stack setter.
			__this.Stack = p0;
		}

		/// <summary>
		/// <para>
		/// Represents the error stack trace as a string.
		/// </para>
		/// <para>
		/// For C#, <seealso cref="Exception.StackTrace"/>.
		/// </para>
		/// </summary>
		public virtual unsafe string Stack
		{
		[global::Android.Runtime.Register("getStack", "()Ljava/lang/String;", "GetGetStackHandler")]
			get
			{
				// Reads getStack and converts the returned string, releasing the local reference.
				return global::Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod("getStack.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}


		[global::Android.Runtime.Register("setStack", "(Ljava/lang/String;)V", "GetSetStack_Ljava_lang_String_Handler")]
			set
			{
				// Temporary Java string that holds the stack text for this call only.
				IntPtr native_value = JNIEnv.NewString(value);
				try
				{
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					__args[0] = new JniArgumentValue(native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod("setStack.(Ljava/lang/String;)V", this, __args);
				}
				finally
				{
					global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
				}
			}
		}

		static Delegate cb_getType;

		static Delegate GetGetTypeHandler()
		{
			// Connector for getType; it wraps n_GetType, not the System.Object.GetType method.
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_L(n_GetType));
			return cb_getType;
		}

		/// <summary>
		/// Despite its name, this is unrelated to System.Object.GetType(). It serves the Java
		/// getType method by reading the Type property.
		/// </summary>
		static IntPtr n_GetType(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString(__this.Type);
		}

		static Delegate cb_setType_Ljava_lang_String_;

		static Delegate GetSetType_Ljava_lang_String_Handler()
		{
			if (cb_setType_Ljava_lang_String_ == null)
				cb_setType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_V(n_SetType_Ljava_lang_String_));
			return cb_setType_Ljava_lang_String_;
		}

		static void n_SetType_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
			// Assigns the converted text through the Type setter.
			__this.Type = p0;
		}

		/// <summary>
		/// Represents the error type.
		/// </summary>
		public virtual unsafe string Type
		{
		[global::Android.Runtime.Register("getType", "()Ljava/lang/String;", "GetGetTypeHandler")]
			get
			{
				// Reads getType and converts the result, releasing the local reference.
				return global::Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod("getType.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

		[global::Android.Runtime.Register("setType", "(Ljava/lang/String;)V", "GetSetType_Ljava_lang_String_Handler")]
			set
			{
				IntPtr native_value = JNIEnv.NewString(value);
				try
				{
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					__args[0] = new JniArgumentValue(native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod("setType.(Ljava/lang/String;)V", this, __args);
				}
				finally
				{
					// Frees the temporary Java string on both success and failure.
					global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
				}
			}
		}

		static Delegate cb_getVia;

		static Delegate GetGetViaHandler()
		{
			// Connector for getVia.
			if (cb_getVia == null)
				cb_getVia = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PP_L(n_GetVia));
			return cb_getVia;
		}

		static IntPtr n_GetVia(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Via wrapper into a local handle for the Java caller.
			return JNIEnv.ToLocalJniHandle(__this.Via);
		}

		static Delegate cb_setVia_Lcom_lorvetec_mpulse_core_beacons_collector_BeaconErrorVia_;

		static Delegate GetSetVia_Lcom_lorvetec_mpulse_core_beacons_collector_BeaconErrorVia_Handler()
		{
			if (cb_setVia_Lcom_lorvetec_mpulse_core_beacons_collector_BeaconErrorVia_ == null)
				cb_setVia_Lcom_lorvetec_mpulse_core_beacons_collector_BeaconErrorVia_ = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPL_V(n_SetVia_Lcom_lorvetec_mpulse_core_beacons_collector_BeaconErrorVia_));
			return cb_setVia_Lcom_lorvetec_mpulse_core_beacons_collector_BeaconErrorVia_;
		}

		static void n_SetVia_Lcom_lorvetec_mpulse_core_beacons_collector_BeaconErrorVia_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Looks up or creates the managed BeaconErrorVia wrapper for the handle without taking
			// ownership of it.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorVia>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Via = p0;
		}

		/// <summary>
		/// Represents the source of the error.
		/// </summary>
		public virtual unsafe global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorVia Via
		{
			[Register("getVia", "()Lcom/lorvetec/mpulse/core/beacons/collector/BeaconErrorVia;", "GetGetViaHandler")]
			get
			{
				// Returns the managed wrapper for the Java BeaconErrorVia object, taking over the
				// call's local reference.
				return global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorVia>(_members.InstanceMethods.InvokeVirtualObjectMethod("getVia.()Lcom/lorvetec/mpulse/core/beacons/collector/BeaconErrorVia;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			[Register("setVia", "(Lcom/lorvetec/mpulse/core/beacons/collector/BeaconErrorVia;)V", "GetSetVia_Lcom_lorvetec_mpulse_core_beacons_collector_BeaconErrorVia_Handler")]
			set
			{
				try
				{
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					// A null via is sent as IntPtr.Zero, that is, a Java null; otherwise the
					// wrapper's own handle is passed.
					__args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((global::Java.Lang.Object)value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod("setVia.(Lcom/lorvetec/mpulse/core/beacons/collector/BeaconErrorVia;)V", this, __args);
				}
				finally
				{
					// Keeps value alive until setVia has returned, because only its raw handle is
					// in the argument slot.
					GC.KeepAlive(value);
				}
			}
		}

		/// <summary>
		/// Sends a beacon with the specified options
		/// </summary>
		/// <param name="p11">The source.</param>
		/// <param name="p12">The via</param>
		[Register("sendBeacon", "(IILjava/lang/String;Ljava/lang/String;Ljava/lang/String;IILjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/lorvetec/mpulse/core/beacons/collector/BeaconErrorSource;Lcom/lorvetec/mpulse/core/beacons/collector/BeaconErrorVia;)V", "")]
		public static unsafe void SendBeacon(int p0, int p1, string p2, string p3, string p4, int p5, int p6, string p7, string p8, string p9, string p10, Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorSource p11, Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorVia p12)
		{
			// Creates Java strings for the seven string parameters before the call. The int
			// parameters are passed by value, and the two object parameters pass their existing
			// handles.
			IntPtr native_p2 = JNIEnv.NewString(p2);
			IntPtr native_p3 = JNIEnv.NewString(p3);
			IntPtr native_p4 = JNIEnv.NewString(p4);
			IntPtr native_p7 = JNIEnv.NewString(p7);
			IntPtr native_p8 = JNIEnv.NewString(p8);
			IntPtr native_p9 = JNIEnv.NewString(p9);
			IntPtr native_p10 = JNIEnv.NewString(p10);
			try
			{
				// Thirteen slots, one per parameter, in the exact order of the JNI signature: ints
				// at 0, 1, 5 and 6, strings at 2, 3, 4 and 7 to 10, source at 11 and via at 12.
				// Reordering either the slots or the signature string would send values to the
				// wrong Java parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue[13];
				__args[0] = new JniArgumentValue(p0);
				__args[1] = new JniArgumentValue(p1);
				__args[2] = new JniArgumentValue(native_p2);
				__args[3] = new JniArgumentValue(native_p3);
				__args[4] = new JniArgumentValue(native_p4);
				__args[5] = new JniArgumentValue(p5);
				__args[6] = new JniArgumentValue(p6);
				__args[7] = new JniArgumentValue(native_p7);
				__args[8] = new JniArgumentValue(native_p8);
				__args[9] = new JniArgumentValue(native_p9);
				__args[10] = new JniArgumentValue(native_p10);
				// A null source or via is sent as a Java null instead of a handle.
				__args[11] = new JniArgumentValue(p11 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p11).Handle);
				__args[12] = new JniArgumentValue(p12 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p12).Handle);
				// Static call: it needs no MPAppErrorBeacon instance, so it goes through
				// _members.StaticMethods rather than InstanceMethods.
				_members.StaticMethods.InvokeVoidMethod("sendBeacon.(IILjava/lang/String;Ljava/lang/String;Ljava/lang/String;IILjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/lorvetec/mpulse/core/beacons/collector/BeaconErrorSource;Lcom/lorvetec/mpulse/core/beacons/collector/BeaconErrorVia;)V", __args);
			}
			finally
			{
				// All seven temporary strings are deleted even when the Java call throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p2);
				global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p3);
				global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p4);
				global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p7);
				global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p8);
				global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p9);
				global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p10);
				// Keeps p11 and p12 alive until after the call, since only their raw handles were
				// placed in the argument array.
				GC.KeepAlive(p11);
				GC.KeepAlive(p12);
			}
		}

		static Delegate cb_setCode_I;

		static Delegate GetSetCode_IHandler()
		{
			// Connector for setCode, using the int-argument marshal shape.
			if (cb_setCode_I == null)
				cb_setCode_I = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPI_V(n_SetCode_I));
			return cb_setCode_I;
		}

		/// <summary>
		/// Runs when Java calls setCode(int) on a managed peer; it passes the int to SetCode so any
		/// override runs.
		/// </summary>
		static void n_SetCode_I(IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCode(p0);
		}

		/// <summary>
		/// Sets the error code.
		/// </summary>
		[Register("setCode", "(I)V", "GetSetCode_IHandler")]
		public virtual unsafe void SetCode(int p0)
		{
			// SetCode(404) puts 404 into the single argument slot and calls setCode(I)V. This is
			// the only way to write Code, whose property has no setter.
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod("setCode.(I)V", this, __args);
		}

		static Delegate cb_setColumnNumber_I;

		static Delegate GetSetColumnNumber_IHandler()
		{
			// Connector for setColumnNumber, cached like the others.
			if (cb_setColumnNumber_I == null)
				cb_setColumnNumber_I = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPI_V(n_SetColumnNumber_I));
			return cb_setColumnNumber_I;
		}

		static void n_SetColumnNumber_I(IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Passes the incoming int to SetColumnNumber so a managed override is used.
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetColumnNumber(p0);
		}

		/// <summary>
		/// Represents a column number.
		/// </summary>
		[Register("setColumnNumber", "(I)V", "GetSetColumnNumber_IHandler")]
		public virtual unsafe void SetColumnNumber(int p0)
		{
			// Writes ColumnNumber as a primitive int; reading it back gives the Java Integer from
			// the ColumnNumber property.
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod("setColumnNumber.(I)V", this, __args);
		}

		static Delegate cb_setLineNumber_I;

		static Delegate GetSetLineNumber_IHandler()
		{
			// Connector for setLineNumber, cached after its first creation.
			if (cb_setLineNumber_I == null)
				cb_setLineNumber_I = JNINativeWrapper.CreateDelegate((Delegate)new _JniMarshal_PPI_V(n_SetLineNumber_I));
			return cb_setLineNumber_I;
		}

		static void n_SetLineNumber_I(IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Passes the incoming int to SetLineNumber so a managed override is used.
			var __this = global::Java.Lang.Object.GetObject<MPAppErrorBeacon>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetLineNumber(p0);
		}

		/// <summary>
		/// Represents a line number.
		/// </summary>
		[Register("setLineNumber", "(I)V", "GetSetLineNumber_IHandler")]
		public virtual unsafe void SetLineNumber(int p0)
		{
			// Writes LineNumber as a primitive int; no Java object is created, so no cleanup is
			// needed after the call.
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod("setLineNumber.(I)V", this, __args);
		}

	}
}
