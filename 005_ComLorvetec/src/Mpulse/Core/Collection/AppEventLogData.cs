/*
 * Binds to .NET the Java log payload of an app event. It exposes a default severity, read from a
 * static Java field, and a Message property that converts between .NET strings and the Java string
 * stored in the message field. A read copies the Java string into a new .NET string, so a string
 * already read does not reflect later changes to the field. A write creates a new Java string and
 * stores it directly in the field, without calling any Java setter.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Collection
{
	public sealed partial class ClientBeaconBatch : global::Com.Lorvetec.Thirdparty.Wire.Message {

		public sealed partial class ClientBeaconRecord : global::Com.Lorvetec.Thirdparty.Wire.Message {

			// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventLogData']"
			[Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventLogData", DoNotGenerateAcw=true)]
			public sealed partial class AppEventLogData : global::Com.Lorvetec.Thirdparty.Wire.Message {

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventLogData']/field[@name='DEFAULT_MESSAGE']"
				[Register ("DEFAULT_MESSAGE")]
				public const string DefaultMessage = (string) "";

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventLogData']/field[@name='DEFAULT_SEVERITY']"
				[Register ("DEFAULT_SEVERITY")]
				public static global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventLogSeverityType DefaultSeverity {
					// Has no setter and reads the static field on each access; a null field gives
					// null.
					get { return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventLogSeverityType> (_members.StaticFields.GetObjectValue ("DEFAULT_SEVERITY.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventLogSeverityType;").Handle, JniHandleOwnership.TransferLocalRef); }
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventLogData']/field[@name='message']"
				[Register ("message")]
				public string Message {
					get {
						// The field key joins the field name with its JNI type, java.lang.String.
						const string __id = "message.Ljava/lang/String;";
						IntPtr value = _members.InstanceFields.GetObjectValue (__id, this).Handle;
						// GetString builds a .NET string from the Java one and, through
						// TransferLocalRef, releases the local reference; a null field yields
						// null.
						return JNIEnv.GetString (value, JniHandleOwnership.TransferLocalRef);
					}
					set {
						const string __id = "message.Ljava/lang/String;";
						// NewString makes a Java copy of the value, or IntPtr.Zero for null, which
						// stores a Java null.
						IntPtr native_value = JNIEnv.NewString (value);
						try {
							_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
						} finally {
							// The field now holds the string, so this method's temporary local
							// reference can be deleted on every path out.
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}
			}
		}
	}
}
