/*
 * Exposes Java error-report message classes to .NET by forwarding every property and builder call
 * across JNI. AppErrorData.Builder and AppErrorFrameData.Builder each turn a managed argument into
 * a JNI value, call the Java method named by the Register signature on the Java peer, and wrap the
 * returned Java builder so calls can be chained. AppErrorFrameData's properties read and write the
 * Java object's fields directly. AppErrorFrameData values, built through their own Builder, are
 * what AppErrorData.Builder.Frames takes as a list. Every lookup goes through a per-class static
 * _members table keyed by the Java class name. Local JNI references made for arguments are
 * released in finally blocks, and wrappers passed by handle are kept alive until the Java call
 * returns.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Collection
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch']"
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch", DoNotGenerateAcw=true)]
	public sealed partial class ClientBeaconBatch : global::Com.Lorvetec.Thirdparty.Wire.Message {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord']"
		[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord", DoNotGenerateAcw=true)]
		public sealed partial class ClientBeaconRecord : global::Com.Lorvetec.Thirdparty.Wire.Message {
			// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorData']"
			[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData", DoNotGenerateAcw=true)]
			public sealed partial class AppErrorData : global::Com.Lorvetec.Thirdparty.Wire.Message {
				// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder']"
				[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder", DoNotGenerateAcw=true)]
				public sealed partial class Builder : global::Com.Lorvetec.Thirdparty.Wire.Message.Builder {
					/// <summary>
					/// Member table for the Java builder class, matched to the managed Builder
					/// type; every method below resolves its Java method through it by the
					/// "name.signature" id, so this class path must match the Java class exactly or
					/// lookups fail at run time.
					/// </summary>
					static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder", typeof (Builder));

					[global::Android.Runtime.Register ("frames", "(Ljava/util/List;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder Frames (IList<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData> p0)
					{
						// Turns the managed IList into a local JNI reference to a Java list so it
						// can be passed as a single object argument; that local reference belongs
						// to this method and is released in the finally block.
						var __id = JavaList<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData>.ToLocalJniHandle (p0);
						try {
							// One argument slot on the stack is enough for this single-parameter
							// Java method and needs no heap allocation or cleanup.
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							__args [0] = new JniArgumentValue ((IntPtr) __id);
							// Calls the Java method on this object's peer through virtual
							// dispatch, looked up by name and signature; the result is a JNI
							// reference to the builder the Java side returned.
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("frames.(Ljava/util/List;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", this, __args);
							// TransferLocalRef hands the returned local reference to the wrapper,
							// so it must not be deleted here; the caller gets a managed Builder
							// for the next chained call.
							return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							// Deleting the list's local reference after the call keeps repeated
							// calls, for example in a loop over many errors, from filling the JNI
							// local reference table.
							global::Android.Runtime.JNIEnv.DeleteLocalRef (__id);
							// Keeps the caller's list reachable until the Java call has returned,
							// so it cannot be collected while its converted handle is still in
							// use.
							GC.KeepAlive (p0);
						}
					}

					/// <summary>
					/// Same chaining pattern as Frames, but the argument is a java.lang.String
					/// built from the managed string.
					/// </summary>
					[global::Android.Runtime.Register ("functionName", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder FunctionName (string p0)
					{
						// Creates a new Java string as a local reference that this method owns and
						// frees in the finally block.
						IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							__args [0] = new JniArgumentValue (native_p0);
							// The id must match the Register signature above; a mismatch only
							// shows up as a failed method lookup when called.
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("functionName.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", this, __args);
							return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							// Freed whether or not the Java call throws, since the Java method has
							// finished with the string by now.
							global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
						}
					}

					/// <summary>
					/// Takes a boxed java.lang.Integer rather than an int, so callers can pass null
					/// as well as a number.
					/// </summary>
					[global::Android.Runtime.Register ("lineNumber", "(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder LineNumber (global::Java.Lang.Integer p0)
					{
						// No new JNI reference is created for this argument, so the finally block
						// only has to keep the wrapper alive and deletes nothing.
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							// A null argument becomes IntPtr.Zero, which JNI receives as Java
							// null; otherwise the wrapper's existing handle is passed as is.
							__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("lineNumber.(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", this, __args);
							return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							// Prevents the Integer wrapper from being collected, which could
							// release its handle, while Java is still using that handle.
							GC.KeepAlive (p0);
						}
					}

					/// <summary>
					/// Same string pattern as FunctionName: convert, invoke, wrap the returned
					/// builder, then free the Java string.
					/// </summary>
					[global::Android.Runtime.Register ("message", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder Message (string p0)
					{
						IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							__args [0] = new JniArgumentValue (native_p0);
							// The result is the Java builder wrapped for chaining, with the same
							// ownership transfer as in Frames.
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("message.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", this, __args);
							return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							// Released after the call returns or throws.
							global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
						}
					}

					/// <summary>
					/// The argument is a Java object of type AppErrorSourceType, passed by handle
					/// like the boxed Integer in LineNumber.
					/// </summary>
					[global::Android.Runtime.Register ("source", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorSourceType;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder Source (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorSourceType p0)
					{
						// Reuses the wrapper's own handle, so there is no local reference to
						// delete afterwards.
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							// Null is sent to Java as a null reference rather than rejected in
							// managed code.
							__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("source.(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorSourceType;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", this, __args);
							return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							// Keeps the enum-type wrapper and its handle valid for the whole Java
							// call.
							GC.KeepAlive (p0);
						}
					}

					/// <summary>
					/// Same string forwarding as FunctionName and Message, targeting the Java
					/// "stack" setter.
					/// </summary>
					[global::Android.Runtime.Register ("stack", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder Stack (string p0)
					{
						// Local Java string created for this call only.
						IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							__args [0] = new JniArgumentValue (native_p0);
							// Invoked on this builder's peer; the returned reference is wrapped
							// below and given to the caller.
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("stack.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", this, __args);
							return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							// Released in finally so an exception from Java does not leak the
							// local reference.
							global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
						}
					}

					/// <summary>
					/// Takes a boxed java.lang.Long so null can be passed in place of a number.
					/// </summary>
					[global::Android.Runtime.Register ("timestamp", "(Ljava/lang/Long;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder Timestamp (global::Java.Lang.Long p0)
					{
						// Handle-passing pattern, as in LineNumber and Source.
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							// Null maps to IntPtr.Zero, that is Java null.
							__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("timestamp.(Ljava/lang/Long;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", this, __args);
							return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							// The Long wrapper must stay reachable until the call returns, because
							// only its raw handle is in the argument slot.
							GC.KeepAlive (p0);
						}
					}

					/// <summary>
					/// String setter for the Java "type" method; same conversion and cleanup as the
					/// other string setters.
					/// </summary>
					[global::Android.Runtime.Register ("type", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder Type (string p0)
					{
						IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							__args [0] = new JniArgumentValue (native_p0);
							// The id combines the Java method name and signature and must stay
							// identical to the Register attribute.
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("type.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", this, __args);
							return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
						}
					}

					/// <summary>
					/// Takes an AppErrorViaType Java object and follows the same handle-passing
					/// pattern as Source.
					/// </summary>
					[global::Android.Runtime.Register ("via", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorViaType;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder Via (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType p0)
					{
						// No conversion is needed, so nothing is freed beyond keeping the wrapper
						// alive.
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							// A null argument is passed to Java as a null reference.
							__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("via.(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorViaType;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorData$Builder;", this, __args);
							return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							// Keeps the argument's wrapper alive for the duration of the Java
							// call.
							GC.KeepAlive (p0);
						}
					}

				}

			}
			// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData']"
			[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData", DoNotGenerateAcw=true)]
			public sealed partial class AppErrorFrameData : global::Com.Lorvetec.Thirdparty.Wire.Message {

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData']/field[@name='DEFAULT_CLASSNAME']"
				[Register ("DEFAULT_CLASSNAME")]
				public const string DefaultClassname = (string) "";

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData']/field[@name='DEFAULT_COLUMNNUMBER']"
				[Register ("DEFAULT_COLUMNNUMBER")]
				public static global::Java.Lang.Integer DefaultColumnnumber {
					// Reads the Java static field on every access; nothing is cached on the
					// managed side.
					get {
						const string __id = "DEFAULT_COLUMNNUMBER.Ljava/lang/Integer;";
						// Static field read through _members, looked up by field name and JNI
						// type.
						var __v = _members.StaticFields.GetObjectValue (__id);
						// Wraps the field's java.lang.Integer, taking ownership of the local
						// reference returned by the read.
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData']/field[@name='DEFAULT_FILENAME']"
				[Register ("DEFAULT_FILENAME")]
				public const string DefaultFilename = (string) "";

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData']/field[@name='DEFAULT_FUNCTIONNAME']"
				[Register ("DEFAULT_FUNCTIONNAME")]
				public const string DefaultFunctionname = (string) "";

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData']/field[@name='DEFAULT_LINENUMBER']"
				[Register ("DEFAULT_LINENUMBER")]
				public static global::Java.Lang.Integer DefaultLinenumber {
					// Same static-field read as DefaultColumnnumber, for the line number default.
					get {
						const string __id = "DEFAULT_LINENUMBER.Ljava/lang/Integer;";
						// Fetched from the Java class each time this getter runs.
						var __v = _members.StaticFields.GetObjectValue (__id);
						// Ownership of the local reference passes to the returned Integer wrapper.
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData']/field[@name='DEFAULT_SOURCE']"
				[Register ("DEFAULT_SOURCE")]
				public const string DefaultSource = (string) "";
				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData']/field[@name='className']"
				[Register ("className")]
				public string ClassName {
					// Reads the Java instance field straight from this object's peer rather than
					// through any accessor method.
					get {
						const string __id = "className.Ljava/lang/String;";
						// Returns a local reference to the Java string stored in the field.
						var __v = _members.InstanceFields.GetObjectValue (__id, this);
						// Copies the Java string into a .NET string; TransferLocalRef makes
						// GetString release the local reference afterwards.
						return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}

					// Writes the Java field directly on this message object.
					set {
						const string __id = "className.Ljava/lang/String;";
						// Converts the managed value into a new local Java string for the field
						// assignment.
						IntPtr native_value = JNIEnv.NewString (value);
						try {
							// Stores the reference in the field; Java keeps its own reference
							// through the field, so the local one can be dropped next.
							_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
						} finally {
							// Frees the temporary local reference whether or not the write
							// succeeded.
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData']/field[@name='columnNumber']"
				[Register ("columnNumber")]
				public global::Java.Lang.Integer ColumnNumber {
					// Boxed Integer field read, wrapped as a Java.Lang.Integer so a null field
					// stays distinguishable from a number.
					get {
						const string __id = "columnNumber.Ljava/lang/Integer;";
						// Field read by name and JNI type "Ljava/lang/Integer;".
						var __v = _members.InstanceFields.GetObjectValue (__id, this);
						// The wrapper takes ownership of the field value's local reference.
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}

					// Assigns the Java field from a managed Integer wrapper.
					set {
						const string __id = "columnNumber.Ljava/lang/Integer;";
						// Makes a fresh local reference to the value's Java object; unlike the
						// builder setters this is a new reference, so it must be deleted below.
						IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
						try {
							// Stores the value in the Java field of this object.
							_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
						} finally {
							global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData']/field[@name='fileName']"
				[Register ("fileName")]
				public string FileName {
					// String field getter, same pattern as ClassName.
					get {
						const string __id = "fileName.Ljava/lang/String;";
						// Local reference to the current Java field value.
						var __v = _members.InstanceFields.GetObjectValue (__id, this);
						// Converted to a .NET string with the local reference released in the same
						// step.
						return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}

					// String field setter, same pattern as ClassName.
					set {
						const string __id = "fileName.Ljava/lang/String;";
						// Temporary Java string for the assignment.
						IntPtr native_value = JNIEnv.NewString (value);
						try {
							// Writes it into this object's Java field.
							_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
						} finally {
							// Temporary reference freed after the write.
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData']/field[@name='functionName']"
				[Register ("functionName")]
				public string FunctionName {
					// Reads the functionName field from the Java object.
					get {
						const string __id = "functionName.Ljava/lang/String;";
						// Field lookup through this class's _members table.
						var __v = _members.InstanceFields.GetObjectValue (__id, this);
						// Conversion to .NET string; the JNI local reference is released by
						// GetString.
						return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}

					// Writes the functionName field directly on the Java object.
					set {
						const string __id = "functionName.Ljava/lang/String;";
						// New local Java string owned by this setter.
						IntPtr native_value = JNIEnv.NewString (value);
						try {
							// Field assignment on this instance.
							_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
						} finally {
							// Local string reference released.
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData']/field[@name='lineNumber']"
				[Register ("lineNumber")]
				public global::Java.Lang.Integer LineNumber {
					// Boxed Integer field getter, same pattern as ColumnNumber.
					get {
						const string __id = "lineNumber.Ljava/lang/Integer;";
						// Reads the lineNumber field's current reference.
						var __v = _members.InstanceFields.GetObjectValue (__id, this);
						// Wrapped with ownership transfer of the local reference.
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}

					// Boxed Integer field setter, same pattern as ColumnNumber.
					set {
						const string __id = "lineNumber.Ljava/lang/Integer;";
						// A fresh local reference to the Integer's Java object, owned here.
						IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
						try {
							// Writes it into the Java field.
							_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
						} finally {
							global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData']/field[@name='source']"
				[Register ("source")]
				public string Source {
					// Reads the source field as a string, same pattern as ClassName.
					get {
						const string __id = "source.Ljava/lang/String;";
						// Field read on this object's peer.
						var __v = _members.InstanceFields.GetObjectValue (__id, this);
						// Converted to .NET string; the local reference is released.
						return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}

					// Writes the source field as a string.
					set {
						const string __id = "source.Ljava/lang/String;";
						// Temporary Java string for the write.
						IntPtr native_value = JNIEnv.NewString (value);
						try {
							// Field assignment on the Java object.
							_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
						} finally {
							// Temporary reference freed.
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}

				/// <summary>
				/// Handle of the Java class reference held by _members, exposed to other code in
				/// this assembly.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						// Reuses the class reference _members already holds instead of looking the
						// class up again.
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				/// <summary>
				/// Hidden from debuggers and editors because it is interop plumbing, not part of
				/// the message's data.
				/// </summary>
				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					// Returning this class's table makes members inherited from the Message base
					// resolve against this Java class rather than the base one.
					get { return _members; }
				}

				/// <summary>
				/// Hidden like JniPeerMembers; only the Java.Lang.Object base reads it.
				/// </summary>
				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				protected override IntPtr ThresholdClass {
					// Gives the base class this type's Java class, paired with ThresholdType
					// below.
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				/// <summary>
				/// Hidden interop plumbing, paired with ThresholdClass.
				/// </summary>
				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				protected override global::System.Type ThresholdType {
					// The managed type the member table was created for, i.e. AppErrorFrameData.
					get { return _members.ManagedPeerType; }
				}

				/// <summary>
				/// Used by the runtime to wrap an existing Java object, as GetObject does for
				/// returned references; the transfer flag says whether the wrapper takes ownership
				/// of the handle.
				/// </summary>
				internal AppErrorFrameData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				/// <summary>
				/// Member table for AppErrorFrameData; its Java class path must match the Register
				/// attribute on the class for field lookups to succeed.
				/// </summary>
				static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData", typeof (AppErrorFrameData));
				// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder']"
				[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData$Builder", DoNotGenerateAcw=true)]
				public sealed partial class Builder : global::Com.Lorvetec.Thirdparty.Wire.Message.Builder {
					/// <summary>
					/// Builder's own Java class handle, same as the one on AppErrorFrameData but
					/// for the nested builder class.
					/// </summary>
					internal static IntPtr class_ref {
						get {
							// Taken from the member table's cached class reference.
							return _members.JniPeerType.PeerReference.Handle;
						}
					}

					/// <summary>
					/// Interop plumbing hidden from debugger and editor.
					/// </summary>
					[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
					public override global::Java.Interop.JniPeerMembers JniPeerMembers {
						// Makes base-class member lookups use the builder's Java class.
						get { return _members; }
					}

					/// <summary>
					/// Hidden; read by the Java.Lang.Object base.
					/// </summary>
					[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
					protected override IntPtr ThresholdClass {
						// Builder's Java class, paired with ThresholdType below.
						get { return _members.JniPeerType.PeerReference.Handle; }
					}

					/// <summary>
					/// Hidden; paired with ThresholdClass.
					/// </summary>
					[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
					protected override global::System.Type ThresholdType {
						// The managed type the builder's member table was created for.
						get { return _members.ManagedPeerType; }
					}

					/// <summary>
					/// Wraps an existing Java builder, for example the one returned by each chained
					/// setter.
					/// </summary>
					internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

					// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder']/constructor[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder' and count(parameter)=0]"
					[Register (".ctor", "()V", "")]
					public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// If a handle is already assigned, a Java object is already attached to
						// this wrapper and creating another would leave it unowned.
						if (Handle != IntPtr.Zero)
							return;

						// Starts creating a Java builder through its no-argument constructor "()V"
						// for this managed type.
						var __ret = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
						// The wrapper takes ownership of the new object's local reference before
						// construction is finished.
						SetHandle (__ret.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
					}

					// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder']/constructor[@name='ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder' and count(parameter)=1 and parameter[1][@type='com.lorvetec.mpulse.core.collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData']]"
					[Register (".ctor", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData;)V", "")]
					public unsafe Builder (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// Same early exit as the no-argument constructor when a handle is already
						// set.
						if (Handle != IntPtr.Zero)
							return;

						// The finally block keeps the argument alive through both creation steps.
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							// Passes the given message's handle to the Java constructor, or Java
							// null when the argument is null.
							__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
							// Creates the Java builder through the constructor that takes an
							// AppErrorFrameData.
							var __ret = _members.InstanceMethods.StartCreateInstance ("(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData;)V", this.GetType (), __args);
							// Ownership of the new builder's local reference passes to this
							// wrapper.
							SetHandle (__ret.Handle, JniHandleOwnership.TransferLocalRef);
							// Finishes construction with the same signature and arguments as the
							// start step.
							_members.InstanceMethods.FinishCreateInstance ("(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData;)V", this, __args);
						} finally {
							// The message wrapper must stay reachable until its handle is no
							// longer needed by either step.
							GC.KeepAlive (p0);
						}
					}

					/// <summary>
					/// Java's build returns an AppErrorFrameData, but this override keeps the base
					/// method's Java.Lang.Object return type.
					/// </summary>
					[global::Android.Runtime.Register ("build", "()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData;", "")]
					public override unsafe global::Java.Lang.Object Build ()
					{
						// Id of the no-argument Java build method; it must match the Register
						// signature.
						const string __id = "build.()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData;";
						// No argument array is needed, so null is passed.
						var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
						// Callers need to convert the result, for example with
						// JavaCast<AppErrorFrameData>(), before using frame properties or putting
						// it in the list given to AppErrorData.Builder.Frames.
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					}

					/// <summary>
					/// Chained setter for className; unlike the AppErrorData.Builder methods, the
					/// call id is held in a constant.
					/// </summary>
					[global::Android.Runtime.Register ("className", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder ClassName (string p0)
					{
						// Must match the Register name and signature above.
						const string __id = "className.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData$Builder;";
						// Local Java string owned by this call.
						IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							__args [0] = new JniArgumentValue (native_p0);
							// Invokes the Java setter on this builder's peer.
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
							// Wraps the returned builder for chaining and takes ownership of its
							// reference.
							return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							// Frees the local string reference after the call.
							global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
						}
					}

					/// <summary>
					/// Chained setter taking a boxed Integer, so null can be passed.
					/// </summary>
					[global::Android.Runtime.Register ("columnNumber", "(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder ColumnNumber (global::Java.Lang.Integer p0)
					{
						// Call id for the columnNumber setter.
						const string __id = "columnNumber.(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData$Builder;";
						// Only keep-alive work in the finally block; no new reference is made for
						// the argument.
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							// Null becomes a Java null; otherwise the wrapper's handle is passed
							// unchanged.
							__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
							// Forwards the call to the Java builder.
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
							// Returned builder wrapped with ownership of its local reference.
							return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							// Keeps the Integer wrapper valid while Java uses its handle.
							GC.KeepAlive (p0);
						}
					}

					/// <summary>
					/// Chained string setter for fileName, same pattern as ClassName.
					/// </summary>
					[global::Android.Runtime.Register ("fileName", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder FileName (string p0)
					{
						// Call id matching the Register attribute.
						const string __id = "fileName.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData$Builder;";
						// Temporary Java string for the argument.
						IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							__args [0] = new JniArgumentValue (native_p0);
							// Java setter invoked on this builder.
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
							// Result wrapped for the next chained call.
							return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							// Temporary string reference freed.
							global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
						}
					}

					/// <summary>
					/// Chained string setter for functionName, same pattern as ClassName.
					/// </summary>
					[global::Android.Runtime.Register ("functionName", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder FunctionName (string p0)
					{
						// Call id matching the Register attribute.
						const string __id = "functionName.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData$Builder;";
						// Temporary Java string for the argument.
						IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							__args [0] = new JniArgumentValue (native_p0);
							// Java setter invoked on this builder.
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
							// Result wrapped for the next chained call.
							return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							// Temporary string reference freed even if the Java call throws.
							global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
						}
					}

				}
			}
		}

	}
}
