/*
 * Binds a Java interface for enum-like values that each carry an integer.
 */
using System;
using Android.Runtime;

namespace Com.Lorvetec.Thirdparty.Wire
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/interface[@name='ProtoEnum']"
	[Register("com/lorvetec/thirdparty/wire/ProtoEnum", "", "Com.Lorvetec.Thirdparty.Wire.IProtoEnumInvoker")]
	public partial interface IProtoEnum : IJavaObject, IDisposable
	{

		int Value {
			[Register ("getValue", "()I", "GetGetValueHandler:Com.Lorvetec.Thirdparty.Wire.IProtoEnumInvoker, mPulse_Droid")] get;
		}

	}
}
