/*
 * Binds a Java interface into C# so managed code can call it, or implement it, through JNI. Each
 * Register attribute pairs a member with its Java method name and JNI signature, and names the
 * invoker type that wraps Java objects implementing the interface.
 */
using System;
using Android.Runtime;

namespace Com.Lorvetec.Android {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.android']/interface[@name='AkaStreamHandler']"
	[Register ("com/lorvetec/android/AkaStreamHandler", "", "Com.Lorvetec.Android.IAkaStreamHandlerInvoker")]
	public interface IAkaStreamHandler : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// The Java getter takes no arguments, so it appears here as a read-only property; the
		/// "()I" signature means no parameters and an int return.
		/// </summary>
		int StreamHandlerPriority {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android']/interface[@name='AkaStreamHandler']/method[@name='getStreamHandlerPriority' and count(parameter)=0]"
			[Register ("getStreamHandlerPriority", "()I", "GetGetStreamHandlerPriorityHandler:Com.Lorvetec.Android.IAkaStreamHandlerInvoker, mPulse_Core")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android']/interface[@name='AkaStreamHandler']/method[@name='getUrlStreamHandler' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getUrlStreamHandler", "(Ljava/lang/String;)Ljava/net/URLStreamHandler;", "GetGetUrlStreamHandler_Ljava_lang_String_Handler:Com.Lorvetec.Android.IAkaStreamHandlerInvoker, mPulse_Core")]
		global::Java.Net.URLStreamHandler? GetUrlStreamHandler (string? p0);
	}
}
