// Stand-in for Android.Content.Res.ColorStateList and TypedArray: colours by state, and the attribute values
// an IAttributeSet gives for a styleable's attribute ids.
using System;
using System.Linq;
using Android.Graphics;
using Android.Util;

namespace Android.Content.Res
{
	public partial class ColorStateList : Java.Lang.Object
	{
		readonly int[][] states;
		readonly int[] colors;

		public ColorStateList(int[][] states, int[] colors)
		{
			this.states = states;
			this.colors = colors;
		}

		public static ColorStateList ValueOf(Color color) => new ColorStateList(new[] { new int[0] }, new[] { color.ToArgb() });

		public int DefaultColor => colors.Length > 0 ? colors[colors.Length - 1] : 0;

		public int GetColorForState(int[] stateSet, Color defaultColor)
		{
			for (int i = 0; i < states.Length; i++)
				if (states[i].All(s => s > 0 ? stateSet != null && stateSet.Contains(s) : stateSet == null || !stateSet.Contains(-s)))
					return colors[i];
			return defaultColor.ToArgb();
		}

		public bool IsStateful => states.Length > 1;
	}

	public partial class TypedArray : Java.Lang.Object
	{
		readonly Context context;
		readonly IAttributeSet set;
		readonly int[] attrs;

		internal TypedArray(Context context, IAttributeSet set, int[] attrs)
		{
			this.context = context;
			this.set = set;
			this.attrs = attrs ?? new int[0];
		}

		public int Length() => attrs.Length;

		public int IndexCount => Enumerable.Range(0, attrs.Length).Count(HasValue);

		string Raw(int index)
		{
			// Values come only from the attribute set, looked up by attribute name. Unlike
			// Android's obtained arrays, styles and theme defaults fill in nothing here.
			if (set == null || index < 0 || index >= attrs.Length || !ResourceFiles.TryGetName(attrs[index], out _, out string name))
				return null;
			return set.GetAttributeValue(null, name);
		}

		public bool HasValue(int index) => Raw(index) != null;

		public string GetString(int index) => ResourceFiles.ResolveText(Raw(index));

		public string GetText(int index) => GetString(index);

		public string GetNonResourceString(int index) => Raw(index);

		public bool GetBoolean(int index, bool defValue) => bool.TryParse(Raw(index) ?? "", out bool b) ? b : defValue;

		public int GetInt(int index, int defValue) => int.TryParse(Raw(index), out int i) ? i : defValue;

		public int GetInteger(int index, int defValue)
		{
			string raw = Raw(index);
			if (raw != null && raw.StartsWith("@integer/"))
				raw = ResourceFiles.GetValue("integer", raw.Substring(9));
			return int.TryParse(raw, out int i) ? i : defValue;
		}

		public float GetFloat(int index, float defValue) => float.TryParse(Raw(index), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : defValue;

		public int GetColor(int index, int defValue) => ResourceFiles.ParseColor(Raw(index)) ?? defValue;

		public ColorStateList GetColorStateList(int index)
		{
			int? c = ResourceFiles.ParseColor(Raw(index));
			// A selector file yields one plain colour here, its default item found through
			// ParseColor. Android returns the full state list instead.
			return c == null ? null : ColorStateList.ValueOf(new Color(c.Value));
		}

		public float GetDimension(int index, float defValue) => ResourceFiles.ParseDimension(Raw(index), Resources.System.DisplayMetrics) ?? defValue;

		public int GetDimensionPixelSize(int index, int defValue)
		{
			float? f = ResourceFiles.ParseDimension(Raw(index), Resources.System.DisplayMetrics);
			return f == null ? defValue : (int)(f.Value + 0.5f);
		}

		public int GetDimensionPixelOffset(int index, int defValue)
		{
			float? f = ResourceFiles.ParseDimension(Raw(index), Resources.System.DisplayMetrics);
			return f == null ? defValue : (int)f.Value;
		}

		public int GetLayoutDimension(int index, int defValue)
		{
			string raw = Raw(index);
			if (raw == "match_parent" || raw == "fill_parent")
				return -1;
			if (raw == "wrap_content")
				return -2;
			return GetDimensionPixelSize(index, defValue);
		}

		public int GetResourceId(int index, int defValue)
		{
			int id = ResourceFiles.ResolveReference(Raw(index));
			return id != 0 ? id : defValue;
		}

		public Android.Graphics.Drawables.Drawable GetDrawable(int index)
		{
			string raw = Raw(index);
			int id = ResourceFiles.ResolveReference(raw);
			if (id != 0)
				return Resources.System.GetDrawable(id);
			int? c = ResourceFiles.ParseColor(raw);
			return c == null ? null : new Android.Graphics.Drawables.ColorDrawable(new Color(c.Value));
		}

		/// <summary>
		/// Does nothing in this stub, so the array can still be read afterwards. Android recycles
		/// it, and reads after that throw.
		/// </summary>
		public void Recycle()
		{
		}
	}
}
