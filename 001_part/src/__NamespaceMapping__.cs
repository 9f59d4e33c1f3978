/*
 * Declares void delegate types for JNI native callbacks taking a float, a handle, or nothing.
 */
#pragma warning disable 1591

using System;

delegate void _JniMarshal_PPF_V (IntPtr jnienv, IntPtr klass, float p0);
delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
