// Stand-in for Android's packaged resources (what aapt builds): the app's Resource class (found through its
// ResourceDesigner attribute) maps ids to names, and the files under <app>/Resources are read at run time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;

namespace Android.Content.Res
{
	public static partial class ResourceFiles
	{
		public static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
		public static readonly XNamespace AppNs = "http://schemas.android.com/apk/res-auto";

		static readonly Dictionary<string, string> classOfType = new Dictionary<string, string>
		{
			["id"] = "Id", ["layout"] = "Layout", ["string"] = "String", ["color"] = "Color", ["drawable"] = "Drawable",
			["dimen"] = "Dimension", ["integer"] = "Integer", ["array"] = "Array", ["xml"] = "Xml", ["style"] = "Style",
			["styleable"] = "Styleable", ["font"] = "Font", ["anim"] = "Animation", ["animator"] = "Animator", ["menu"] = "Menu",
			["raw"] = "Raw", ["mipmap"] = "Mipmap", ["bool"] = "Boolean", ["attr"] = "Attribute", ["plurals"] = "Plurals",
			["interpolator"] = "Interpolator", ["transition"] = "Transition", ["fraction"] = "Fraction",
		};

		static readonly object gate = new object();
		static Dictionary<int, (string type, string name)> names;
		static Dictionary<string, int> ids;
		static Values values;
		static string root;

		/// <summary>The folder holding layout/, values/, xml/...: AppContext.BaseDirectory/Resources unless the host sets it.</summary>
		public static string Root
		{
			get => root ??= Path.Combine(AppContext.BaseDirectory, "Resources");
			set
			{
				root = value;
				values = null;
			}
		}

		/// <summary>The app's designer class, named by [assembly: ResourceDesigner(...)].</summary>
		public static Type DesignerType { get; set; }

		static void EnsureIds()
		{
			lock (gate)
			{
				if (names != null)
					return;
				names = new Dictionary<int, (string, string)>();
				ids = new Dictionary<string, int>();
				Add(typeof(Android.Resource), "android:");
				var designer = DesignerType ?? FindDesigner();
				if (designer != null)
					Add(designer, "");
			}
		}

		/// <summary>Forgets the id tables (after the host loads the app's assembly, say).</summary>
		public static void Reset()
		{
			lock (gate)
			{
				names = null;
				ids = null;
			}
		}

		static Type FindDesigner()
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				foreach (var data in SafeAttributes(assembly))
				{
					if (data.AttributeType.FullName != "Android.Runtime.ResourceDesignerAttribute" || data.ConstructorArguments.Count == 0)
						continue;
					bool isApp = data.NamedArguments.Any(a => a.MemberName == "IsApplication" && a.TypedValue.Value is bool b && b);
					var type = assembly.GetType((string)data.ConstructorArguments[0].Value);
					if (type != null && isApp)
						return type;
				}
			}
			return null;
		}

		static IList<CustomAttributeData> SafeAttributes(Assembly assembly)
		{
			try
			{
				return assembly.GetCustomAttributesData();
			}
			catch (Exception)
			{
				return Array.Empty<CustomAttributeData>();
			}
		}

		static void Add(Type designer, string prefix)
		{
			foreach (var pair in classOfType)
			{
				var nested = designer.GetNestedType(pair.Value, BindingFlags.Public | BindingFlags.NonPublic);
				if (nested == null || pair.Key == "styleable")
					continue;
				foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					if (field.FieldType != typeof(int))
						continue;
					int id = (int)field.GetValue(null);
					string name = prefix.Length == 0 ? field.Name : System.Text.RegularExpressions.Regex.Replace(field.Name, "(?<=[a-z0-9])([A-Z])", "_$1").ToLowerInvariant();
					ids[prefix + pair.Key + "/" + name] = id;
					if (!names.ContainsKey(id))
						names[id] = (prefix + pair.Key, name);
				}
			}
		}

		/// <summary>"string", "app_name" for an id of the app's Resource class (type is "android:color"... for framework ids).</summary>
		public static bool TryGetName(int id, out string type, out string name)
		{
			EnsureIds();
			if (names.TryGetValue(id, out var entry))
			{
				type = entry.type;
				name = entry.name;
				return true;
			}
			type = null;
			name = null;
			return false;
		}

		public static int GetId(string type, string name)
		{
			EnsureIds();
			string key = type + "/" + name;
			if (ids.TryGetValue(key, out int id))
				return id;
			if (ids.TryGetValue(type + "/" + name.Replace('.', '_'), out id))
				return id;
			return 0;
		}

		/// <summary>An id for a name the designer lacks (an @+id made up at inflation time).</summary>
		internal static int MakeId(string type, string name)
		{
			EnsureIds();
			lock (gate)
			{
				string key = type + "/" + name;
				if (ids.TryGetValue(key, out int id))
					return id;
				// Ids for @+id names are made at run time, starting from 0x7f7f0000 plus the
				// number of known ids and skipping any already taken. With 150 known ids, the
				// first new one is 0x7f7f0096. Android instead fixes these ids at build time in
				// the designer class.
				id = 0x7f7f0000 + ids.Count;
				while (names.ContainsKey(id))
					id++;
				ids[key] = id;
				names[id] = (type, name);
				return id;
			}
		}

		/// <summary>Resolves "@type/name", "@+id/name", "@android:type/name" to an id (0 if not a reference).</summary>
		public static int ResolveReference(string value)
		{
			if (string.IsNullOrEmpty(value) || (value[0] != '@' && value[0] != '?'))
				return 0;
			string s = value.Substring(1);
			bool create = s.StartsWith("+");
			if (create)
				s = s.Substring(1);
			string prefix = "";
			if (s.StartsWith("android:"))
			{
				prefix = "android:";
				s = s.Substring(8);
			}
			int slash = s.IndexOf('/');
			if (slash < 0)
				return 0;
			string type = prefix + s.Substring(0, slash), name = s.Substring(slash + 1);
			int id = GetId(type, name);
			if (id == 0 && (create || type == "id"))
				id = MakeId(type, name);
			return id;
		}

		public static string PathOf(string folder, string name, string extension = ".xml")
		{
			string path = Path.Combine(Root, folder, name + extension);
			return File.Exists(path) ? path : null;
		}

		/// <summary>Loads Resources/FOLDER/NAME.xml for a resource id (the folder is the id's type unless given).</summary>
		public static XDocument LoadXml(Context context, int resId, string folder = null)
		{
			if (!TryGetName(resId, out string type, out string name))
				throw new Resources.NotFoundException("Resource ID #0x" + resId.ToString("x"));
			string path = PathOf(folder ?? type, name);
			if (path == null)
				throw new Resources.NotFoundException("File res/" + (folder ?? type) + "/" + name + ".xml from resource ID #0x" + resId.ToString("x") + " not found under " + Root);
			return XDocument.Load(path, LoadOptions.SetLineInfo);
		}

		public static string Attr(XElement element, string name) => (string)element.Attribute(AndroidNs + name) ?? (string)element.Attribute(AppNs + name) ?? (string)element.Attribute(name);

		public static int Reference(XElement element, string name) => ResolveReference(Attr(element, name));

		public static string Text(Context context, XElement element, string name) => ResolveText(Attr(element, name));

		// ---------------------------------------------------------------- values/*.xml

		internal sealed class Values
		{
			public readonly Dictionary<string, string> Items = new Dictionary<string, string>();
			public readonly Dictionary<string, List<string>> Arrays = new Dictionary<string, List<string>>();
			public readonly Dictionary<string, Dictionary<string, string>> Plurals = new Dictionary<string, Dictionary<string, string>>();
			public readonly Dictionary<string, Dictionary<string, string>> Styles = new Dictionary<string, Dictionary<string, string>>();
		}

		internal static Values AllValues
		{
			get
			{
				lock (gate)
				{
					if (values != null)
						return values;
					var v = new Values();
					// Only the plain values folder is read. Unlike Android, qualified folders such
					// as values-night or values-fr are never chosen by configuration.
					string dir = Path.Combine(Root, "values");
					if (Directory.Exists(dir))
						foreach (string file in Directory.GetFiles(dir, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
							ReadValues(XDocument.Load(file).Root, v);
					return values = v;
				}
			}
		}

		static void ReadValues(XElement resources, Values v)
		{
			if (resources == null)
				return;
			foreach (var e in resources.Elements())
			{
				string name = (string)e.Attribute("name");
				if (name == null)
					continue;
				string tag = e.Name.LocalName;
				switch (tag)
				{
					case "string-array":
					case "integer-array":
					case "array":
						v.Arrays[name] = e.Elements("item").Select(Inner).ToList();
						break;
					case "plurals":
						v.Plurals[name] = e.Elements("item").ToDictionary(i => (string)i.Attribute("quantity") ?? "other", Inner);
						break;
					case "style":
						var style = new Dictionary<string, string>();
						string parent = (string)e.Attribute("parent");
						if (parent == null && name.Contains('.'))
							parent = name.Substring(0, name.LastIndexOf('.'));
						if (parent != null)
							style["@parent"] = parent;
						foreach (var item in e.Elements("item"))
							style[(string)item.Attribute("name") ?? ""] = Inner(item);
						v.Styles[name] = style;
						break;
					case "item":
						v.Items[((string)e.Attribute("type") ?? "id") + "/" + name] = Inner(e);
						break;
					case "declare-styleable":
					case "attr":
					case "eat-comment":
					case "public":
						break;
					default:
						v.Items[tag + "/" + name] = Inner(e);
						break;
				}
			}
		}

		static string Inner(XElement e)
		{
			// Styling tags (<b>, <i>, <u>...) are dropped as getString() drops them; CDATA text is kept as written.
			string text = string.Concat(e.DescendantNodes().OfType<XText>().Select(t => t.Value));
			// Only the ends are trimmed. Android also collapses inner runs of whitespace in
			// unquoted strings, but here they are kept as written.
			text = text.Trim();
			if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
				return text.Substring(1, text.Length - 2);
			return UnescapeAndroid(text);
		}

		static string UnescapeAndroid(string s)
		{
			if (s.IndexOf('\\') < 0)
				return s;
			var sb = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
				}
				else
					sb.Append(s[i]);
			}
			return sb.ToString();
		}

		/// <summary>The raw value of TYPE/NAME from values/*.xml, following @references of the same kind.</summary>
		public static string GetValue(string type, string name)
		{
			var all = AllValues;
			for (int depth = 0; depth < 20; depth++)
			{
				if (!all.Items.TryGetValue(type + "/" + name, out string value))
					return null;
				if (value.StartsWith("@") && !value.StartsWith("@android:") && value.Contains('/'))
				{
					string s = value.Substring(1).TrimStart('+');
					type = s.Substring(0, s.IndexOf('/'));
					name = s.Substring(s.IndexOf('/') + 1);
					continue;
				}
				return value;
			}
			return null;
		}

		/// <summary>A text attribute: a @string reference resolved, anything else as written.</summary>
		public static string ResolveText(string value)
		{
			if (value == null)
				return null;
			if (value.StartsWith("@string/") || value.StartsWith("@android:string/"))
			{
				string name = value.Substring(value.IndexOf('/') + 1);
				// FrameworkStrings knows only four names. Any other @android:string reference
				// comes back as the reference text itself, where Android returns the platform
				// string.
				return GetValue("string", name) ?? FrameworkStrings(name) ?? value;
			}
			if (value.StartsWith("\\@") || value.StartsWith("\\?"))
				return value.Substring(1);
			return value;
		}

		static string FrameworkStrings(string name)
		{
			switch (name)
			{
				case "ok": return "OK";
				case "cancel": return "Cancel";
				case "yes": return "Yes";
				case "no": return "No";
				default: return null;
			}
		}

		/// <summary>A colour attribute: #rgb/#argb/#rrggbb/#aarrggbb, @color/x or @android:color/x.</summary>
		public static int? ParseColor(string value)
		{
			for (int depth = 0; value != null && depth < 20; depth++)
			{
				if (value.StartsWith("#"))
				{
					string hex = value.Substring(1);
					if (hex.Length == 3 || hex.Length == 4)
						hex = string.Concat(hex.Select(c => new string(c, 2)));
					if (hex.Length == 6)
						hex = "ff" + hex;
					if (uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint argb))
						return unchecked((int)argb);
					return null;
				}
				if (value.StartsWith("@android:color/"))
					return FrameworkColor(value.Substring(15));
				if (value.StartsWith("@color/"))
				{
					string name = value.Substring(7);
					string next = GetValue("color", name);
					if (next == null)
					{
						string path = PathOf("color", name);
						if (path == null)
							return null;
						next = DefaultColorOfStateList(path);
					}
					value = next;
					continue;
				}
				return null;
			}
			return null;
		}

		internal static string DefaultColorOfStateList(string path)
		{
			var items = XDocument.Load(path).Root?.Elements("item").ToList();
			var last = items?.LastOrDefault(i => !i.Attributes().Any(a => a.Name.LocalName.StartsWith("state_"))) ?? items?.LastOrDefault();
			return last == null ? null : Attr(last, "color");
		}

		static int? FrameworkColor(string name)
		{
			switch (name)
			{
				case "white": return unchecked((int)0xffffffff);
				case "black": return unchecked((int)0xff000000);
				case "transparent": return 0;
				case "darker_gray": return unchecked((int)0xffaaaaaa);
				case "holo_red_dark": return unchecked((int)0xffcc0000);
				case "holo_red_light": return unchecked((int)0xffff4444);
				case "holo_blue_dark": return unchecked((int)0xff0099cc);
				case "holo_blue_light": return unchecked((int)0xff33b5e5);
				case "holo_green_dark": return unchecked((int)0xff669900);
				case "holo_green_light": return unchecked((int)0xff99cc00);
				case "holo_orange_dark": return unchecked((int)0xffff8800);
				case "holo_orange_light": return unchecked((int)0xffffbb33);
				default: return null;
			}
		}

		/// <summary>A dimension attribute in pixels: 12dp, 14sp, 3px, 1in, @dimen/x; null if not a dimension.</summary>
		public static float? ParseDimension(string value, Android.Util.DisplayMetrics metrics)
		{
			for (int depth = 0; value != null && depth < 20; depth++)
			{
				if (value.StartsWith("@dimen/"))
				{
					value = GetValue("dimen", value.Substring(7));
					continue;
				}
				// Theme attributes (?attr) and framework dimensions are not resolved and give
				// null. Android would look them up in the theme or in the platform resources.
				if (value.StartsWith("@android:dimen/") || value.StartsWith("?"))
					return null;
				string[] units = { "dip", "dp", "sp", "px", "pt", "in", "mm" };
				foreach (string unit in units)
				{
					if (!value.EndsWith(unit) || !float.TryParse(value.Substring(0, value.Length - unit.Length), NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
						continue;
					var u = unit == "dip" || unit == "dp" ? Android.Util.ComplexUnitType.Dip : unit == "sp" ? Android.Util.ComplexUnitType.Sp : unit == "px" ? Android.Util.ComplexUnitType.Px : unit == "pt" ? Android.Util.ComplexUnitType.Pt : unit == "in" ? Android.Util.ComplexUnitType.In : Android.Util.ComplexUnitType.Mm;
					return Android.Util.TypedValue.ApplyDimension(u, f, metrics);
				}
				if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float plain))
					return plain;
				return null;
			}
			return null;
		}
	}
}
