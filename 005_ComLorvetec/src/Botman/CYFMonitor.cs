using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Botman {
	/// <summary>
	/// Binds the bot-detection monitor: it is started once with the application and then gives
	/// the sensor data string sent with each API request.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']"
	[global::Android.Runtime.Register ("com/lorvetec/botman/CYFMonitor", DoNotGenerateAcw=true)]
	public partial class CYFMonitor : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/botman/CYFMonitor", typeof (CYFMonitor));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// The runtime uses this to wrap an existing Java object; transfer says whether this
		// wrapper takes over the passed reference.
		protected CYFMonitor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The sensor data collected so far. Each read asks Java again, so the value follows what
		/// the monitor has gathered since the last request.
		/// </summary>
		public static unsafe string SensorData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='getSensorData' and count(parameter)=0]"
			[Register ("getSensorData", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSensorData.()Ljava/lang/String;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.botman']/class[@name='CYFMonitor']/method[@name='initialize' and count(parameter)=1 and parameter[1][@type='android.app.Application']]"
		[Register ("initialize", "(Landroid/app/Application;)V", "")]
		public static unsafe void Initialize (global::Android.App.Application p0)
		{
			const string __id = "initialize.(Landroid/app/Application;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}
	}
}
