// Stand-in for Android.Util: DisplayMetrics (a 1080x1920 phone at 480 dpi unless the host changes it),
// TypedValue, Log (to stderr), IAttributeSet (the attributes of a layout element), AndroidRuntimeException.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Util
{
	public partial class DisplayMetrics : Java.Lang.Object
	{
		public const int DensityDefault = 160;

		public int WidthPixels { get; set; }

		public int HeightPixels { get; set; }

		public float Density { get; set; }

		public float ScaledDensity { get; set; }

		public DisplayMetricsDensity DensityDpi { get; set; }

		public float Xdpi { get; set; }

		public float Ydpi { get; set; }

		internal static DisplayMetrics Default() => new DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3f, ScaledDensity = 3f, DensityDpi = DisplayMetricsDensity.Xxhigh, Xdpi = 480f, Ydpi = 480f };

		public void SetTo(DisplayMetrics o)
		{
			WidthPixels = o.WidthPixels;
			HeightPixels = o.HeightPixels;
			Density = o.Density;
			ScaledDensity = o.ScaledDensity;
			DensityDpi = o.DensityDpi;
			Xdpi = o.Xdpi;
			Ydpi = o.Ydpi;
		}

		/// <summary>
		/// This sets the 1080x1920 phone values, unlike Android, where SetToDefaults zeroes the
		/// pixel sizes and takes the density from the device.
		/// </summary>
		public void SetToDefaults() => SetTo(Default());
	}

	public enum DisplayMetricsDensity
	{
		Low = 120,
		Medium = 160,
		Default = 160,
		Tv = 213,
		High = 240,
		Xhigh = 320,
		Xxhigh = 480,
		Xxxhigh = 640,
	}

	public enum ComplexUnitType
	{
		Px = 0,
		Dip = 1,
		Sp = 2,
		Pt = 3,
		In = 4,
		Mm = 5,
		Mask = 15,
		Shift = 0,
	}

	public partial class TypedValue : Java.Lang.Object
	{
		public const int ComplexUnitPx = 0;
		public const int ComplexUnitDip = 1;
		public const int ComplexUnitSp = 2;

		public int Data { get; set; }

		public int ResourceId { get; set; }

		public DataType Type { get; set; }

		public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
		{
			switch (unit)
			{
				case ComplexUnitType.Px: return value;
				case ComplexUnitType.Dip: return value * metrics.Density;
				case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
				case ComplexUnitType.Pt: return value * metrics.Xdpi * (1.0f / 72);
				case ComplexUnitType.In: return value * metrics.Xdpi;
				case ComplexUnitType.Mm: return value * metrics.Xdpi * (1.0f / 25.4f);
				default: return 0;
			}
		}

		public float GetDimension(DisplayMetrics metrics) => ComplexToDimension(Data, metrics);

		static readonly float[] radixMults = { 1f / (1 << 8), 1f / (1 << 15), 1f / (1 << 23), 1f / (1L << 31) };

		public static float ComplexToFloat(int complex) => (complex & (0xffffff << 8)) * radixMults[(complex >> 4) & 3];

		public static float ComplexToDimension(int data, DisplayMetrics metrics) => ApplyDimension((ComplexUnitType)(data & 15), ComplexToFloat(data), metrics);

		public static int ComplexToDimensionPixelSize(int data, DisplayMetrics metrics)
		{
			float value = ComplexToFloat(data);
			float f = ApplyDimension((ComplexUnitType)(data & 15), value, metrics);
			int res = (int)(f >= 0 ? f + 0.5f : f - 0.5f);
			return res != 0 ? res : value == 0 ? 0 : value > 0 ? 1 : -1;
		}
	}

	public enum DataType
	{
		Null = 0,
		Reference = 1,
		Attribute = 2,
		String = 3,
		Float = 4,
		Dimension = 5,
		Fraction = 6,
		IntDec = 16,
		IntHex = 17,
		IntBoolean = 18,
		IntColorArgb8 = 28,
	}

	public static partial class Log
	{
		static int Write(string level, string tag, string msg, Exception tr = null)
		{
			Console.Error.WriteLine(level + "/" + tag + ": " + msg + (tr != null ? Environment.NewLine + tr : ""));
			// This always returns 0, unlike Android's Log, which returns the number of bytes
			// written.
			return 0;
		}

		public static int Verbose(string tag, string msg) => Write("V", tag, msg);
		public static int Debug(string tag, string msg) => Write("D", tag, msg);
		public static int Info(string tag, string msg) => Write("I", tag, msg);
		public static int Warn(string tag, string msg) => Write("W", tag, msg);
		public static int Error(string tag, string msg) => Write("E", tag, msg);
		public static int Wtf(string tag, string msg) => Write("A", tag, msg);
		public static int Verbose(string tag, string format, params object[] args) => Write("V", tag, string.Format(format, args));
		public static int Debug(string tag, string format, params object[] args) => Write("D", tag, string.Format(format, args));
		public static int Info(string tag, string format, params object[] args) => Write("I", tag, string.Format(format, args));
		public static int Warn(string tag, string format, params object[] args) => Write("W", tag, string.Format(format, args));
		public static int Error(string tag, string format, params object[] args) => Write("E", tag, string.Format(format, args));
		/// <summary>
		/// Only the throwable's message is appended here, unlike Android, which logs its stack
		/// trace.
		/// </summary>
		public static int Error(string tag, string msg, Java.Lang.Throwable tr) => Write("E", tag, msg + " " + tr?.Message);
		public static int Warn(string tag, string msg, Java.Lang.Throwable tr) => Write("W", tag, msg + " " + tr?.Message);
		public static int Debug(string tag, string msg, Java.Lang.Throwable tr) => Write("D", tag, msg + " " + tr?.Message);
		public static string GetStackTraceString(Java.Lang.Throwable tr) => tr?.ToString() ?? "";
	}

	public partial interface IAttributeSet : IJavaObject
	{
		int AttributeCount { get; }
		string GetAttributeName(int index);
		string GetAttributeValue(int index);
		string GetAttributeValue(string namespaceURI, string name);
		int GetAttributeResourceValue(string namespaceURI, string attribute, int defaultValue);
		int GetAttributeIntValue(string namespaceURI, string attribute, int defaultValue);
		bool GetAttributeBooleanValue(string namespaceURI, string attribute, bool defaultValue);
		float GetAttributeFloatValue(string namespaceURI, string attribute, float defaultValue);
		string IdAttribute { get; }
		string PositionDescription { get; }
	}

	/// <summary>The attributes of one layout XML element (or any attributes a host gives a view).</summary>
	public sealed partial class XmlAttributeSet : Java.Lang.Object, IAttributeSet
	{
		readonly List<(string ns, string name, string value)> attributes = new List<(string, string, string)>();

		public XmlAttributeSet(XElement element)
		{
			Element = element;
			foreach (var a in element.Attributes())
				if (!a.IsNamespaceDeclaration)
					attributes.Add((a.Name.NamespaceName, a.Name.LocalName, a.Value));
			if (element is IXmlLineInfo li && li.HasLineInfo())
				PositionDescription = "line " + li.LineNumber;
		}

		public XmlAttributeSet(IEnumerable<KeyValuePair<string, string>> values)
		{
			foreach (var pair in values)
				attributes.Add(("http://schemas.android.com/apk/res/android", pair.Key, pair.Value));
		}

		public XElement Element { get; }

		public int AttributeCount => attributes.Count;

		public string GetAttributeName(int index) => attributes[index].name;

		public string GetAttributeValue(int index) => attributes[index].value;

		public string GetAttributeValue(string namespaceURI, string name)
		{
			foreach (var a in attributes)
				if (a.name == name && (namespaceURI == null || a.ns == namespaceURI))
					return a.value;
			return null;
		}

		public int GetAttributeResourceValue(string namespaceURI, string attribute, int defaultValue)
		{
			int id = Android.Content.Res.ResourceFiles.ResolveReference(GetAttributeValue(namespaceURI, attribute));
			return id != 0 ? id : defaultValue;
		}

		/// <summary>
		/// int.TryParse reads only decimal text, so a "0x" or "#" value gives the default here;
		/// Android's XML attribute sets read those as hex.
		/// </summary>
		public int GetAttributeIntValue(string namespaceURI, string attribute, int defaultValue) => int.TryParse(GetAttributeValue(namespaceURI, attribute), out int i) ? i : defaultValue;

		/// <summary>
		/// bool.TryParse reads only true or false, so "1" gives the default here, while Android's
		/// XML attribute sets read "1" as true.
		/// </summary>
		public bool GetAttributeBooleanValue(string namespaceURI, string attribute, bool defaultValue) => bool.TryParse(GetAttributeValue(namespaceURI, attribute) ?? "", out bool b) ? b : defaultValue;

		public float GetAttributeFloatValue(string namespaceURI, string attribute, float defaultValue) => float.TryParse(GetAttributeValue(namespaceURI, attribute), NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;

		public string IdAttribute => GetAttributeValue(null, "id");

		public string PositionDescription { get; } = "";
	}

	public partial class AndroidRuntimeException : Java.Lang.RuntimeException
	{
		public AndroidRuntimeException()
		{
		}

		public AndroidRuntimeException(string name) : base(name)
		{
		}
	}
}
