// Stand-in for Android.Content.Res.Resources: strings, arrays, colours, dimensions, integers, drawables and
// xml read from the app's Resources/values/*.xml and resource folders, with the display metrics and configuration.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
	public partial class Resources : Java.Lang.Object
	{
		static Resources system;

		public Resources()
		{
		}

		protected Resources(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>The one set of resources the process has (the host may set its metrics and configuration).</summary>
		public static Resources System => system ??= new Resources();

		public DisplayMetrics DisplayMetrics { get; } = DisplayMetrics.Default();

		public Configuration Configuration { get; } = new Configuration();

		public Theme NewTheme() => new Theme(this);

		static string NameOf(int id, string expectedType)
		{
			if (!ResourceFiles.TryGetName(id, out string type, out string name))
				throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
			return name;
		}

		static string Required(string type, int id)
		{
			string name = NameOf(id, type);
			return ResourceFiles.GetValue(type, name) ?? throw new NotFoundException(type + " resource ID #0x" + id.ToString("x") + " (" + name + ") not found in values");
		}

		public string GetString(int id) => Required("string", id);

		public string GetString(int id, params Java.Lang.Object[] formatArgs) => Format(GetString(id), formatArgs);

		public string GetText(int id) => GetString(id);

		/// <summary>
		/// Returns plain text, so styling such as &lt;b&gt;, which Android keeps in the formatted
		/// text, is lost because Inner drops those tags.
		/// </summary>
		public string GetTextFormatted(int id) => GetString(id);

		public string GetQuantityString(int id, int quantity)
		{
			string name = NameOf(id, "plurals");
			if (!ResourceFiles.AllValues.Plurals.TryGetValue(name, out var forms))
				throw new NotFoundException("plurals resource " + name);
			// Zero is chosen whenever quantity is 0 and a zero item exists, and one only for 1.
			// Android follows the locale's plural rules instead, under which English uses other
			// for 0.
			string key = quantity == 0 && forms.ContainsKey("zero") ? "zero" : quantity == 1 ? "one" : "other";
			return forms.TryGetValue(key, out string s) ? s : forms.Values.Last();
		}

		public string GetQuantityString(int id, int quantity, params Java.Lang.Object[] formatArgs) => Format(GetQuantityString(id, quantity), formatArgs);

		public string[] GetStringArray(int id)
		{
			string name = NameOf(id, "array");
			if (!ResourceFiles.AllValues.Arrays.TryGetValue(name, out var items))
				throw new NotFoundException("array resource " + name);
			return items.Select(i => ResourceFiles.ResolveText(i)).ToArray();
		}

		public int[] GetIntArray(int id) => GetStringArray(id).Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToArray();

		public Color GetColor(int id) => new Color(ColorValue(id));

		/// <summary>
		/// The theme argument is ignored here, unlike Android, which uses it to resolve theme
		/// attributes inside colour resources.
		/// </summary>
		public Color GetColor(int id, Theme theme) => GetColor(id);

		internal int ColorValue(int id)
		{
			if (!ResourceFiles.TryGetName(id, out string type, out string name))
				throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
			return ResourceFiles.ParseColor("@" + type + "/" + name) ?? throw new NotFoundException("color resource " + name);
		}

		public ColorStateList GetColorStateList(int id) => ColorStateList.ValueOf(GetColor(id));

		public ColorStateList GetColorStateList(int id, Theme theme) => GetColorStateList(id);

		public float GetDimension(int id) => ResourceFiles.ParseDimension("@dimen/" + NameOf(id, "dimen"), DisplayMetrics) ?? throw new NotFoundException("dimen resource ID #0x" + id.ToString("x"));

		public int GetDimensionPixelSize(int id)
		{
			float f = GetDimension(id);
			int size = (int)(f >= 0 ? f + 0.5f : f - 0.5f);
			return size != 0 ? size : f == 0 ? 0 : f > 0 ? 1 : -1;
		}

		public int GetDimensionPixelOffset(int id) => (int)GetDimension(id);

		public int GetInteger(int id) => int.Parse(Required("integer", id), CultureInfo.InvariantCulture);

		public bool GetBoolean(int id) => bool.Parse(Required("bool", id));

		public Drawable GetDrawable(int id) => Drawable.FromResource(this, id);

		public Drawable GetDrawable(int id, Theme theme) => GetDrawable(id);

		public int GetIdentifier(string name, string defType, string defPackage)
		{
			if (name.Contains('/'))
			{
				int slash = name.IndexOf('/');
				defType = name.Substring(0, slash).Split(':').Last();
				name = name.Substring(slash + 1);
			}
			return ResourceFiles.GetId(defPackage == "android" ? "android:" + defType : defType, name);
		}

		public string GetResourceName(int resid)
		{
			if (!ResourceFiles.TryGetName(resid, out string type, out string name))
				throw new NotFoundException("Unable to find resource ID #0x" + resid.ToString("x"));
			return (type.StartsWith("android:") ? type.Replace(":", ":") : Android.Content.PM.PackageManager.AppPackageName + ":" + type) + "/" + name;
		}

		public string GetResourceEntryName(int resid) => ResourceFiles.TryGetName(resid, out _, out string name) ? name : throw new NotFoundException("Unable to find resource ID #0x" + resid.ToString("x"));

		public string GetResourceTypeName(int resid) => ResourceFiles.TryGetName(resid, out string type, out _) ? type.Replace("android:", "") : throw new NotFoundException("Unable to find resource ID #0x" + resid.ToString("x"));

		public Stream OpenRawResource(int id)
		{
			string name = NameOf(id, "raw");
			string dir = Path.Combine(ResourceFiles.Root, "raw");
			string path = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*").FirstOrDefault() : null;
			if (path == null)
				throw new NotFoundException("raw resource " + name);
			return File.OpenRead(path);
		}

		public System.Xml.XmlReader GetXml(int id) => ResourceFiles.LoadXml(null, id, "xml").CreateReader();

		public void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
		{
			if (config != null)
				Configuration.SetTo(config);
			if (metrics != null)
				DisplayMetrics.SetTo(metrics);
		}

		internal static string Format(string format, Java.Lang.Object[] args)
		{
			object[] values = args?.Select(a => a?.ToValue()).ToArray() ?? Array.Empty<object>();
			return Java.Lang.JavaFormat.Format(format, values);
		}

		public partial class Theme : Java.Lang.Object
		{
			internal Theme(Resources resources)
			{
				Resources = resources;
			}

			public Resources Resources { get; }

			/// <summary>
			/// Empty in this stub, so applying a style to a theme changes nothing. ResolveAttribute
			/// below likewise always reports failure, where Android would fill outValue from the
			/// theme.
			/// </summary>
			public void ApplyStyle(int resId, bool force)
			{
			}

			public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs) => false;
		}

		public partial class NotFoundException : Android.Util.AndroidRuntimeException
		{
			public NotFoundException()
			{
			}

			public NotFoundException(string name) : base(name)
			{
			}
		}
	}

	public partial class Configuration : Java.Lang.Object
	{
		public Configuration()
		{
		}

		public Configuration(Configuration o)
		{
			SetTo(o);
		}

		public Orientation Orientation { get; set; } = Orientation.Portrait;

		public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;

		public float FontScale { get; set; } = 1f;

		/// <summary>
		/// Screen size and density start as fixed values rather than a device's. The host changes
		/// them through UpdateConfiguration or these setters.
		/// </summary>
		public int ScreenWidthDp { get; set; } = 360;

		public int ScreenHeightDp { get; set; } = 640;

		public int SmallestScreenWidthDp { get; set; } = 360;

		public int DensityDpi { get; set; } = 480;

		public UiMode UiMode { get; set; } = UiMode.TypeNormal | UiMode.NightNo;

		public ScreenLayout ScreenLayout { get; set; } = ScreenLayout.SizeNormal;

		public void SetLocale(Java.Util.Locale loc) => Locale = loc;

		public Android.Views.LayoutDirection LayoutDirection { get; private set; }

		public void SetLayoutDirection(Java.Util.Locale loc) => LayoutDirection = loc != null && (loc.Language == "ar" || loc.Language == "he" || loc.Language == "iw" || loc.Language == "fa" || loc.Language == "ur") ? Android.Views.LayoutDirection.Rtl : Android.Views.LayoutDirection.Ltr;

		public void SetTo(Configuration o)
		{
			Orientation = o.Orientation;
			Locale = o.Locale;
			FontScale = o.FontScale;
			ScreenWidthDp = o.ScreenWidthDp;
			ScreenHeightDp = o.ScreenHeightDp;
			SmallestScreenWidthDp = o.SmallestScreenWidthDp;
			DensityDpi = o.DensityDpi;
			UiMode = o.UiMode;
			ScreenLayout = o.ScreenLayout;
		}
	}

	public enum Orientation
	{
		Undefined = 0,
		Portrait = 1,
		Landscape = 2,
		Square = 3,
	}

	[Flags]
	public enum UiMode
	{
		TypeUndefined = 0,
		TypeNormal = 1,
		TypeDesk = 2,
		TypeCar = 3,
		TypeTelevision = 4,
		TypeMask = 15,
		NightUndefined = 0,
		NightNo = 16,
		NightYes = 32,
		NightMask = 48,
	}

	[Flags]
	public enum ScreenLayout
	{
		SizeUndefined = 0,
		SizeSmall = 1,
		SizeNormal = 2,
		SizeLarge = 3,
		SizeXlarge = 4,
		SizeMask = 15,
	}
}
