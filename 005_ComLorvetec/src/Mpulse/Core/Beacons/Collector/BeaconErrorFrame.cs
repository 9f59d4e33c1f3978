/*
 * Exposes a Java object from the collector package to .NET as a managed peer with six read-only
 * values: class, file, function and source names as strings, and line and column numbers as
 * nullable Integer objects. Each managed getter calls the Java getter of the same name through the
 * shared _members table, then converts the returned JNI reference and releases it. In the other
 * direction, each Get...Handler method builds and caches a delegate to an n_ method. Java invokes
 * that delegate when it calls a getter on an instance backed by a managed subclass. The n_ method
 * finds the managed object and hands the property value back as a new JNI reference.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Beacons.Collector
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconErrorFrame']"
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/beacons/collector/BeaconErrorFrame", DoNotGenerateAcw=true)]
	public partial class BeaconErrorFrame : global::Java.Lang.Object {

		/// <summary>
		/// Handle of the Java class object, taken from _members; it is the same handle
		/// ThresholdClass returns, and 'new' hides the class_ref inherited from Java.Lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this class's own _members, so base Java.Lang.Object code looks up methods for
		/// BeaconErrorFrame rather than for java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type that this
		/// binding stands for, and the base runtime compares them with the object's actual type.
		/// </summary>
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
		/// Used when the runtime wraps an existing Java instance; transfer says whether this peer
		/// takes over, and later releases, the given reference.
		/// </summary>
		protected BeaconErrorFrame (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconErrorFrame']/constructor[@name='BeaconErrorFrame' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BeaconErrorFrame () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already bound to this peer, so no second
			// Java object is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Passing the runtime type instead of BeaconErrorFrame lets a managed subclass get an
			// instance of its own Java peer class.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// SetHandle has to run between StartCreateInstance and FinishCreateInstance, because
			// the finishing call receives this and works through its handle.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached callback delegate for getClassName; it stays null until GetGetClassNameHandler
		/// first runs.
		/// </summary>
		static Delegate cb_getClassName;
#pragma warning restore 0169

		/// <summary>
		/// Named in the Register attribute on ClassName; the first call creates the delegate, and
		/// later calls return that same cached instance.
		/// </summary>
		static Delegate GetGetClassNameHandler ()
		{
			if (cb_getClassName == null)
				cb_getClassName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClassName);
			return cb_getClassName;
		}

		/// <summary>
		/// Called from Java for getClassName; it reads ClassName on the managed object, so an
		/// override in a subclass supplies the value.
		/// </summary>
		static IntPtr n_GetClassName (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the JNI caller; the lookup must
			// neither take nor delete that reference.
			global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString creates a new local reference, which Java receives as the method result.
			return JNIEnv.NewString (__this.ClassName);
		}

#pragma warning disable 0169
		static Delegate cb_getColumnNumber;
#pragma warning restore 0169

		static Delegate GetGetColumnNumberHandler ()
		{
			if (cb_getColumnNumber == null)
				cb_getColumnNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetColumnNumber);
			return cb_getColumnNumber;
		}

		static IntPtr n_GetColumnNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle turns the Integer peer into a local reference, and a null
			// ColumnNumber goes back to Java as a null reference.
			return JNIEnv.ToLocalJniHandle (__this.ColumnNumber);
		}

#pragma warning disable 0169
		static Delegate cb_getFileName;
#pragma warning restore 0169

		static Delegate GetGetFileNameHandler ()
		{
			if (cb_getFileName == null)
				cb_getFileName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFileName);
			return cb_getFileName;
		}

		static IntPtr n_GetFileName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same path as n_GetClassName: read the managed property, then return it to Java as a
			// new string reference.
			return JNIEnv.NewString (__this.FileName);
		}

#pragma warning disable 0169
		static Delegate cb_getFunctionName;
#pragma warning restore 0169

		static Delegate GetGetFunctionNameHandler ()
		{
			if (cb_getFunctionName == null)
				cb_getFunctionName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFunctionName);
			return cb_getFunctionName;
		}

		static IntPtr n_GetFunctionName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.FunctionName);
		}

#pragma warning disable 0169
		static Delegate cb_getLineNumber;
#pragma warning restore 0169

		static Delegate GetGetLineNumberHandler ()
		{
			if (cb_getLineNumber == null)
				cb_getLineNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLineNumber);
			return cb_getLineNumber;
		}

		static IntPtr n_GetLineNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// As in n_GetColumnNumber, a null LineNumber reaches Java as null, not as zero.
			return JNIEnv.ToLocalJniHandle (__this.LineNumber);
		}

#pragma warning disable 0169
		static Delegate cb_getSource;
#pragma warning restore 0169

		static Delegate GetGetSourceHandler ()
		{
			if (cb_getSource == null)
				cb_getSource = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSource);
			return cb_getSource;
		}

		static IntPtr n_GetSource (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconErrorFrame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns Source through the same string conversion that the other name getters use.
			return JNIEnv.NewString (__this.Source);
		}

		/// <summary>
		/// Ties this type to the Java class by its JNI name; the constructor, every getter and the
		/// class handles above resolve the class and its methods through this one table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/beacons/collector/BeaconErrorFrame", typeof (BeaconErrorFrame));

		public virtual unsafe global::System.String ClassName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconErrorFrame']/method[@name='getClassName' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getClassName", "()Ljava/lang/String;", "GetGetClassNameHandler")]
			get {
				// __id is the method name plus its JNI signature, the key that _members uses to
				// find and cache the Java method ID.
				const string __id = "getClassName.()Ljava/lang/String;";
			
				// Calls getClassName virtually on the Java object; TransferLocalRef lets GetString
				// release the returned local reference after copying the text, and the ! only
				// silences the nullable warning without adding any check.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public virtual unsafe global::Java.Lang.Integer? ColumnNumber {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconErrorFrame']/method[@name='getColumnNumber' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getColumnNumber", "()Ljava/lang/Integer;", "GetGetColumnNumberHandler")]
			get {
				const string __id = "getColumnNumber.()Ljava/lang/Integer;";
			
				// Integer? keeps a Java null apart from zero; GetObject returns a managed wrapper
				// for the reference and takes ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer?> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe global::System.String FileName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconErrorFrame']/method[@name='getFileName' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getFileName", "()Ljava/lang/String;", "GetGetFileNameHandler")]
			get {
				const string __id = "getFileName.()Ljava/lang/String;";
			
				// Same conversion as ClassName: the local reference is released once the text has
				// been copied into a .NET string.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public virtual unsafe global::System.String FunctionName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconErrorFrame']/method[@name='getFunctionName' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getFunctionName", "()Ljava/lang/String;", "GetGetFunctionNameHandler")]
			get {
				const string __id = "getFunctionName.()Ljava/lang/String;";
			
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public virtual unsafe global::Java.Lang.Integer? LineNumber {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconErrorFrame']/method[@name='getLineNumber' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getLineNumber", "()Ljava/lang/Integer;", "GetGetLineNumberHandler")]
			get {
				const string __id = "getLineNumber.()Ljava/lang/Integer;";
			
				// Same handling as ColumnNumber; callers must allow for null before reading the
				// int value.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer?> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe global::System.String Source {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons.collector']/class[@name='BeaconErrorFrame']/method[@name='getSource' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getSource", "()Ljava/lang/String;", "GetGetSourceHandler")]
			get {
				const string __id = "getSource.()Ljava/lang/String;";
			
				// Source follows the same call-and-convert steps as the other string getters.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

	}
}
