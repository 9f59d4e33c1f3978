// Stand-in for java.lang's boxed values (String, Integer, Long, Boolean, Float, Double, Number) and Class.
using System;

namespace Java.Lang
{
	public partial interface ICharSequence : Android.Runtime.IJavaObject
	{
		int Length();
		char CharAt(int index);
	}

	public sealed partial class String : Object, ICharSequence
	{
		readonly string value;

		public String(string value)
		{
			this.value = value ?? "";
		}

		public int Length() => value.Length;

		public char CharAt(int index) => value[index];

		public override object ToValue() => value;

		public override string ToString() => value;

		public override bool Equals(object obj) => obj is String other && other.value == value;

		public override int GetHashCode() => value.GetHashCode();
	}

	public abstract partial class Number : Object
	{
		protected abstract object Boxed { get; }

		public override object ToValue() => Boxed;

		/// <summary>
		/// Convert rounds and range-checks: Double(2.7) gives 3 and a Long above int.MaxValue
		/// throws OverflowException, where Java's intValue gives 2 and keeps the low 32 bits.
		/// </summary>
		public virtual int IntValue() => Convert.ToInt32(Boxed);

		public virtual long LongValue() => Convert.ToInt64(Boxed);

		public virtual double DoubleValue() => Convert.ToDouble(Boxed);

		public virtual float FloatValue() => Convert.ToSingle(Boxed);

		/// <summary>
		/// Whole doubles print without a decimal point here: Double(1.0) gives "1", where Java
		/// gives "1.0".
		/// </summary>
		public override string ToString() => Convert.ToString(Boxed, System.Globalization.CultureInfo.InvariantCulture);

		public override bool Equals(object obj) => obj is Number other && other.GetType() == GetType() && Equals(other.Boxed, Boxed);

		public override int GetHashCode() => Boxed.GetHashCode();
	}

	public sealed partial class Integer : Number
	{
		public Integer(int value) { Value = value; }
		public int Value { get; }
		protected override object Boxed => Value;
		public static Integer ValueOf(int value) => new Integer(value);
		public static int ParseInt(string s) => int.Parse(s);
		public static implicit operator int(Integer value) => value.Value;
	}

	public sealed partial class Long : Number
	{
		public Long(long value) { Value = value; }
		public long Value { get; }
		protected override object Boxed => Value;
		public static Long ValueOf(long value) => new Long(value);
		public static implicit operator long(Long value) => value.Value;
	}

	public sealed partial class Float : Number
	{
		public Float(float value) { Value = value; }
		public float Value { get; }
		protected override object Boxed => Value;
	}

	public sealed partial class Double : Number
	{
		public Double(double value) { Value = value; }
		public double Value { get; }
		protected override object Boxed => Value;
	}

	public sealed partial class Boolean : Object
	{
		public Boolean(bool value) { Value = value; }
		public bool Value { get; }
		public override object ToValue() => Value;
		public bool BooleanValue() => Value;
		public override string ToString() => Value ? "true" : "false";
		public override bool Equals(object obj) => obj is Boolean other && other.Value == Value;
		public override int GetHashCode() => Value.GetHashCode();
		public static implicit operator bool(Boolean value) => value.Value;
	}

	public sealed partial class Class : Object
	{
		Class(Type type)
		{
			Type = type;
		}

		public Type Type { get; }

		public string Name => Type.FullName;

		public string SimpleName => Type.Name;

		public static Class ForType(Type type) => new Class(type);

		public static Class FromType(Type type) => new Class(type);

		public override string ToString() => "class " + Type.FullName;

		public override bool Equals(object obj) => obj is Class other && other.Type == Type;

		public override int GetHashCode() => Type.GetHashCode();
	}
}
