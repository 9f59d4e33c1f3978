using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Obfuscate {
	/// <summary>
	/// Base of the obfuscators a beacon collector runs over a beacon before it is sent.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.obfuscate']/class[@name='MPBeaconObfuscator']"
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/obfuscate/MPBeaconObfuscator", DoNotGenerateAcw=true)]
	public class MPBeaconObfuscator : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/obfuscate/MPBeaconObfuscator", typeof (MPBeaconObfuscator));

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
		protected MPBeaconObfuscator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
