// Stand-in for what Android's View constructor reads from its layout attributes (id, visibility, enabled,
// tag, padding, alpha, background, content description, clickable/focusable) and a helper for the others.
using System;
using System.Globalization;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Views
{
	public partial class View
	{
		void ReadViewAttributes(IAttributeSet attrs)
		{
			string id = LayoutAttributes.Get(attrs, "id");
			if (id != null)
				Id = ResourceFiles.ResolveReference(id);
			switch (LayoutAttributes.Get(attrs, "visibility"))
			{
				case "invisible":
					visibility = ViewStates.Invisible;
					break;
				case "gone":
					visibility = ViewStates.Gone;
					break;
			}
			if (LayoutAttributes.Get(attrs, "enabled") == "false")
				enabled = false;
			string tag = LayoutAttributes.Get(attrs, "tag");
			if (tag != null)
				Tag = ResourceFiles.ResolveText(tag);
			string description = LayoutAttributes.Get(attrs, "contentDescription");
			if (description != null)
				ContentDescription = ResourceFiles.ResolveText(description);
			if (LayoutAttributes.Get(attrs, "clickable") is string clickable)
				Clickable = clickable == "true";
			if (LayoutAttributes.Get(attrs, "focusable") is string focusable)
				Focusable = focusable == "true";
			if (LayoutAttributes.Get(attrs, "focusableInTouchMode") is string focusableInTouchMode)
				FocusableInTouchMode = focusableInTouchMode == "true";
			if (LayoutAttributes.Get(attrs, "selected") == "true")
				Selected = true;
			if (float.TryParse(LayoutAttributes.Get(attrs, "alpha"), NumberStyles.Float, CultureInfo.InvariantCulture, out float alpha))
				Alpha = alpha;
			var c = Context;
			// Here padding is only the fallback that the edge attributes override. In Android,
			// padding takes precedence over every edge-specific value, and paddingHorizontal and
			// paddingVertical override their edges the same way.
			int padding = LayoutAttributes.Dimension(c, attrs, "padding", 0);
			int horizontal = LayoutAttributes.Dimension(c, attrs, "paddingHorizontal", padding);
			int vertical = LayoutAttributes.Dimension(c, attrs, "paddingVertical", padding);
			// Here paddingLeft and paddingRight win over paddingStart and paddingEnd. In Android,
			// start and end win when set, and which side they map to depends on layout direction.
			PaddingLeft = LayoutAttributes.Dimension(c, attrs, "paddingLeft", LayoutAttributes.Dimension(c, attrs, "paddingStart", horizontal));
			PaddingRight = LayoutAttributes.Dimension(c, attrs, "paddingRight", LayoutAttributes.Dimension(c, attrs, "paddingEnd", horizontal));
			PaddingTop = LayoutAttributes.Dimension(c, attrs, "paddingTop", vertical);
			PaddingBottom = LayoutAttributes.Dimension(c, attrs, "paddingBottom", vertical);
			MinimumHeight = LayoutAttributes.Dimension(c, attrs, "minHeight", 0);
			MinimumWidth = LayoutAttributes.Dimension(c, attrs, "minWidth", 0);
			string background = LayoutAttributes.Get(attrs, "background");
			if (background != null)
			{
				Background = LayoutAttributes.Drawable(background);
				BackgroundResource = ResourceFiles.ResolveReference(background);
			}
		}
	}

	/// <summary>Reads android: attributes of a layout element (dimensions, colours, drawables, references).</summary>
	public static partial class LayoutAttributes
	{
		public static string Get(IAttributeSet attrs, string name) => attrs?.GetAttributeValue(ResourceFiles.AndroidNs.NamespaceName, name) ?? attrs?.GetAttributeValue(ResourceFiles.AppNs.NamespaceName, name);

		public static int Dimension(Context context, IAttributeSet attrs, string name, int defaultValue)
		{
			string value = Get(attrs, name);
			if (value == null)
				return defaultValue;
			if (value == "match_parent" || value == "fill_parent")
				return -1;
			if (value == "wrap_content")
				return -2;
			float? px = ResourceFiles.ParseDimension(value, (context?.Resources ?? Resources.System).DisplayMetrics);
			return px == null ? defaultValue : (int)(px.Value >= 0 ? px.Value + 0.5f : px.Value - 0.5f);
		}

		public static float? DimensionF(Context context, IAttributeSet attrs, string name)
		{
			string value = Get(attrs, name);
			return value == null ? null : ResourceFiles.ParseDimension(value, (context?.Resources ?? Resources.System).DisplayMetrics);
		}

		public static Color? Color(IAttributeSet attrs, string name)
		{
			int? c = ResourceFiles.ParseColor(Get(attrs, name));
			return c == null ? null : new Color(c.Value);
		}

		public static Drawable Drawable(string value)
		{
			if (value == null || value == "@null")
				return null;
			int? color = ResourceFiles.ParseColor(value);
			int id = ResourceFiles.ResolveReference(value);
			if (id != 0 && !value.StartsWith("@color/") && !value.StartsWith("@android:color/"))
				return Resources.System.GetDrawable(id);
			return color == null ? null : new ColorDrawable(new Color(color.Value));
		}

		public static int Reference(IAttributeSet attrs, string name) => ResourceFiles.ResolveReference(Get(attrs, name));

		public static GravityFlags Gravity(IAttributeSet attrs, string name, GravityFlags defaultValue)
		{
			string value = Get(attrs, name);
			if (value == null)
				return defaultValue;
			GravityFlags g = GravityFlags.NoGravity;
			foreach (string part in value.Split('|'))
			{
				switch (part.Trim())
				{
					case "top": g |= GravityFlags.Top; break;
					case "bottom": g |= GravityFlags.Bottom; break;
					case "left": g |= GravityFlags.Left; break;
					case "right": g |= GravityFlags.Right; break;
					case "start": g |= GravityFlags.Start; break;
					case "end": g |= GravityFlags.End; break;
					case "center": g |= GravityFlags.Center; break;
					case "center_vertical": g |= GravityFlags.CenterVertical; break;
					case "center_horizontal": g |= GravityFlags.CenterHorizontal; break;
					case "fill": g |= GravityFlags.Fill; break;
					case "fill_vertical": g |= GravityFlags.FillVertical; break;
					case "fill_horizontal": g |= GravityFlags.FillHorizontal; break;
				}
			}
			return g;
		}
	}
}
