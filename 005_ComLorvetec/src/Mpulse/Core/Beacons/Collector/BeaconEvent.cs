/*
 * Binds an abstract Java event class whose instances carry an event type and a long timestamp that
 * can be changed. EventType has no managed body here: a subclass supplies it, and Java reaches
 * that implementation through n_GetEventType, using the delegate that GetGetEventTypeHandler
 * creates once and caches. TimeStamp calls getTimeStamp and setTimeStamp on the Java object.
 * n_GetTimeStamp and n_SetTimeStamp_J send Java's calls back into the managed property, so an
 * override in a subclass serves both sides. Every class and method lookup goes through the
 * _members table, which is keyed to the Java class name.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Beacons.Collector
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconEvent']"
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/beacons/collector/BeaconEvent", DoNotGenerateAcw=true)]
	public abstract partial class BeaconEvent : global::Java.Lang.Object {

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object; transfer decides whether this peer
		/// takes ownership of the reference.
		/// </summary>
		protected BeaconEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconEvent']/constructor[@name='BeaconEvent' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BeaconEvent () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already bound, so construction never produces
			// two Java instances for one peer.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// The class is abstract, so GetType() is always a concrete subclass here, and the Java
			// instance is created for that subclass's peer class.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate cb_getEventType;
#pragma warning restore 0169

		static Delegate GetGetEventTypeHandler ()
		{
			if (cb_getEventType == null)
				cb_getEventType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEventType);
			return cb_getEventType;
		}

		static IntPtr n_GetEventType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEvent __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards Java's getEventType to the subclass implementation; a null result goes back
			// to Java as a null reference.
			return JNIEnv.ToLocalJniHandle (__this.EventType);
		}

#pragma warning disable 0169
		static Delegate cb_getTimeStamp;
#pragma warning restore 0169

		static Delegate GetGetTimeStampHandler ()
		{
			if (cb_getTimeStamp == null)
				cb_getTimeStamp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetTimeStamp);
			return cb_getTimeStamp;
		}

		/// <summary>
		/// A long maps directly to a JNI jlong, so the value is returned with no reference to
		/// create or release.
		/// </summary>
		static long n_GetTimeStamp (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEvent __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.TimeStamp;
		}

#pragma warning disable 0169
		static Delegate cb_setTimeStamp_J;
#pragma warning restore 0169

		static Delegate GetSetTimeStamp_JHandler ()
		{
			if (cb_setTimeStamp_J == null)
				cb_setTimeStamp_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetTimeStamp_J);
			return cb_setTimeStamp_J;
		}

		/// <summary>
		/// p0 is the jlong that Java passed to setTimeStamp; assigning it through the property lets
		/// a managed setter override run.
		/// </summary>
		static void n_SetTimeStamp_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEvent __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.TimeStamp = p0;
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/beacons/collector/BeaconEvent", typeof (BeaconEvent));

		/// <summary>
		/// Has no body, so every concrete subclass must implement it; Java calls to getEventType
		/// reach that implementation through GetGetEventTypeHandler.
		/// </summary>
		public abstract global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconEventType? EventType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconEvent']/method[@name='getEventType' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getEventType", "()Lcom/lorvetec/mpulse/core/beacons/collector/BeaconEventType;", "GetGetEventTypeHandler")] get;
		}

		public virtual unsafe long TimeStamp {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconEvent']/method[@name='getTimeStamp' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getTimeStamp", "()J", "GetGetTimeStampHandler")]
			get {
				const string __id = "getTimeStamp.()J";
			
				// Primitive result: InvokeVirtualInt64Method returns the value itself, so there is
				// no JNI reference to release.
				return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconEvent']/method[@name='setTimeStamp' and count(parameter)=1 and parameter[1][@type='long']]"
			[global::Android.Runtime.Register ("setTimeStamp", "(J)V", "GetSetTimeStamp_JHandler")]
			set {
				const string __id = "setTimeStamp.(J)V";
			
				// A single stack-allocated argument slot holds the long; it only needs to last
				// until the call below returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

	}
}
