using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Demographics {
	/// <summary>
	/// Core base of the device and app facts sent with every beacon; MPDemographics
	/// answers them on Android.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.demographics']/class[@name='MPDemographicsBase']"
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/demographics/MPDemographicsBase", DoNotGenerateAcw=true)]
	public abstract class MPDemographicsBase : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/demographics/MPDemographicsBase", typeof (MPDemographicsBase));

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
		protected MPDemographicsBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.demographics']/class[@name='MPDemographicsBase']/method[@name='getApplicationVersion' and count(parameter)=0]"
		public abstract string ApplicationVersion {
			[Register ("getApplicationVersion", "()Ljava/lang/String;", "")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.demographics']/class[@name='MPDemographicsBase']/method[@name='getCarrierName' and count(parameter)=0]"
		public abstract string CarrierName {
			[Register ("getCarrierName", "()Ljava/lang/String;", "")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.demographics']/class[@name='MPDemographicsBase']/method[@name='getConnectionType' and count(parameter)=0]"
		public abstract string ConnectionType {
			[Register ("getConnectionType", "()Ljava/lang/String;", "")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.demographics']/class[@name='MPDemographicsBase']/method[@name='getDeviceManufacturer' and count(parameter)=0]"
		public abstract string DeviceManufacturer {
			[Register ("getDeviceManufacturer", "()Ljava/lang/String;", "")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.demographics']/class[@name='MPDemographicsBase']/method[@name='getDeviceModel' and count(parameter)=0]"
		public abstract string DeviceModel {
			[Register ("getDeviceModel", "()Ljava/lang/String;", "")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.demographics']/class[@name='MPDemographicsBase']/method[@name='getDeviceType' and count(parameter)=0]"
		public abstract string DeviceType {
			[Register ("getDeviceType", "()Ljava/lang/String;", "")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.demographics']/class[@name='MPDemographicsBase']/method[@name='getOSVersion' and count(parameter)=0]"
		public abstract string OSVersion {
			[Register ("getOSVersion", "()Ljava/lang/String;", "")] get;
		}
	}
}
