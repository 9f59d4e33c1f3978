/*
 * Binds a Java annotation type that describes a field by tag number, label, data type and two
 * flags. Because it extends IAnnotation, each member is an annotation element read through a
 * no-argument method.
 */
using System;
using Android.Runtime;

namespace Com.Lorvetec.Thirdparty.Wire
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/interface[@name='ProtoField']"
	[Register("com/lorvetec/thirdparty/wire/ProtoField", "", "Com.Lorvetec.Thirdparty.Wire.IProtoFieldInvoker")]
	public partial interface IProtoField : Java.Lang.Annotation.IAnnotation
	{

		/// <summary>
		/// Deprecated and Redacted both return Java booleans, as the ()Z signature shows.
		/// </summary>
		[Register ("deprecated", "()Z", "GetDeprecatedHandler:Com.Lorvetec.Thirdparty.Wire.IProtoFieldInvoker, mPulse_Droid")]
		bool Deprecated ();

		/// <summary>
		/// Label and Datatype are nested types of Message, written in JNI as Message$Label and
		/// Message$Datatype.
		/// </summary>
		[Register ("label", "()Lcom/lorvetec/thirdparty/wire/Message$Label;", "GetLabelHandler:Com.Lorvetec.Thirdparty.Wire.IProtoFieldInvoker, mPulse_Droid")]
		Com.Lorvetec.Thirdparty.Wire.Message.Label Label ();

		[Register ("redacted", "()Z", "GetRedactedHandler:Com.Lorvetec.Thirdparty.Wire.IProtoFieldInvoker, mPulse_Droid")]
		bool Redacted ();

		[Register ("tag", "()I", "GetTagHandler:Com.Lorvetec.Thirdparty.Wire.IProtoFieldInvoker, mPulse_Droid")]
		int Tag ();

		[Register ("type", "()Lcom/lorvetec/thirdparty/wire/Message$Datatype;", "GetTypeHandler:Com.Lorvetec.Thirdparty.Wire.IProtoFieldInvoker, mPulse_Droid")]
		Com.Lorvetec.Thirdparty.Wire.Message.Datatype Type ();

	}
}
