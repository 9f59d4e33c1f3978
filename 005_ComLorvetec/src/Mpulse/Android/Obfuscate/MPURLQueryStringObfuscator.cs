/*
 * Wraps a Java class that extends the base wrapper's Java class and adds only a no-argument
 * constructor. All behaviour lives on the Java side and is reached through _members. When the
 * object is created from C#, the base constructor runs first with no handle, and the Java object
 * is then built here.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Android.Obfuscate
{
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/android/obfuscate/MPURLQueryStringObfuscator", DoNotGenerateAcw=true)]
	public class MPURLQueryStringObfuscator : global::Com.Lorvetec.Mpulse.Core.Obfuscate.MPBeaconObfuscator {

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Must name the same Java class as the Register attribute above, because the constructor
		/// and properties all resolve through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/android/obfuscate/MPURLQueryStringObfuscator", typeof (MPURLQueryStringObfuscator));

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

		/// <summary>
		/// Used to wrap an existing Java object. It is protected so that subclasses can chain to
		/// it.
		/// </summary>
		protected MPURLQueryStringObfuscator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.android.obfuscate']/class[@name='MPURLQueryStringObfuscator']/constructor[@name='MPURLQueryStringObfuscator' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MPURLQueryStringObfuscator () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A subclass or runtime activation may already have set the handle. Returning early
			// keeps one Java object per wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// GetType() lets a managed subclass get its own Java peer class. SetHandle takes over
			// the local reference before FinishCreateInstance runs the Java constructor on it.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

	}
}
