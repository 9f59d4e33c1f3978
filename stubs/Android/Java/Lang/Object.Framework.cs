// Stand-in for the framework side of Mono.Android's Java.Lang.Object: boxing of .NET values into Java
// peers (as the implicit conversions do), ToString/Equals/GetHashCode as Java names them.
using System;

namespace Java.Lang
{
	public partial class Object
	{
		public static Object FromValue(object value)
		{
			switch (value)
			{
				case null: return null;
				case Object o: return o;
				case string s: return new String(s);
				case int i: return new Integer(i);
				case long l: return new Long(l);
				case bool b: return new Boolean(b);
				case float f: return new Float(f);
				case double d: return new Double(d);
				default: return new Boxed(value);
			}
		}

		public virtual object ToValue() => this;

		public static implicit operator Object(Object[] value) => value == null ? null : new Boxed(value);
		public static implicit operator Object(string value) => value == null ? null : new String(value);
		public static implicit operator Object(int value) => new Integer(value);
		public static implicit operator Object(long value) => new Long(value);
		public static implicit operator Object(bool value) => new Boolean(value);
		public static implicit operator Object(float value) => new Float(value);
		public static implicit operator Object(double value) => new Double(value);
		public static explicit operator string(Object value) => value?.ToString();
		public static explicit operator int(Object value) => Convert.ToInt32(value.ToValue());
		public static explicit operator long(Object value) => Convert.ToInt64(value.ToValue());
		public static explicit operator bool(Object value) => Convert.ToBoolean(value.ToValue());

		/// <summary>
		/// This wraps the .NET type rather than a Java class, and each read makes a new Class,
		/// where Java's getClass returns one shared instance.
		/// </summary>
		public virtual Class Class => Class.ForType(GetType());
	}

	public sealed partial class Boxed : Object
	{
		public Boxed(object value)
		{
			Value = value;
		}

		public object Value { get; }

		public override object ToValue() => Value;

		public override string ToString() => Value?.ToString();

		public override bool Equals(object obj) => obj is Boxed other && Equals(Value, other.Value);

		public override int GetHashCode() => Value?.GetHashCode() ?? 0;
	}
}
