// Stand-in for Android.Graphics.Drawables: drawables as plain values (colour, bitmap, shape, layers, states)
// made from the app's drawable resources or in code; the resource id a drawable came from is kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
	public abstract partial class Drawable : Java.Lang.Object
	{
		Rect bounds = new Rect();

		protected Drawable()
		{
		}

		protected Drawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>The resource the drawable was loaded from (0 when made in code).</summary>
		public int ResourceId { get; internal set; }

		/// <summary>The resource name it was loaded from, e.g. "drawable/back_icon".</summary>
		public string ResourceName { get; internal set; }

		public virtual int IntrinsicWidth => -1;

		public virtual int IntrinsicHeight => -1;

		public Rect Bounds
		{
			get => bounds;
			set => bounds = value;
		}

		public void SetBounds(int left, int top, int right, int bottom) => bounds = new Rect(left, top, right, bottom);

		public virtual int Alpha { get; set; } = 255;

		public virtual void SetAlpha(int alpha) => Alpha = alpha;

		public ColorFilter ColorFilter { get; private set; }

		public virtual void SetColorFilter(ColorFilter colorFilter) => ColorFilter = colorFilter;

		public virtual void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);

		public void ClearColorFilter() => ColorFilter = null;

		public Color? Tint { get; private set; }

		public virtual void SetTint(int tintColor) => Tint = new Color(tintColor);

		/// <summary>
		/// Only the list's default colour is kept, so the tint does not follow state changes as it
		/// does on Android.
		/// </summary>
		public virtual void SetTintList(ColorStateList tint) => Tint = tint == null ? (Color?)null : new Color(tint.DefaultColor);

		public virtual Drawable Mutate() => this;

		public int[] GetState() => state;

		int[] state = new int[0];

		/// <summary>
		/// This always reports true; Android returns true only when the new state changes what the
		/// drawable shows, and false for the base class.
		/// </summary>
		public virtual bool SetState(int[] stateSet)
		{
			state = stateSet ?? new int[0];
			return true;
		}

		/// <summary>
		/// This always returns true and does not store the visibility; Android returns whether the
		/// visibility changed.
		/// </summary>
		public virtual bool SetVisible(bool visible, bool restart) => true;

		public virtual void Draw(Canvas canvas)
		{
		}

		public virtual void InvalidateSelf()
		{
		}

		public virtual ConstantState GetConstantState() => new ConstantState(this);

		public static Drawable CreateFromPath(string pathName)
		{
			var bitmap = BitmapFactory.DecodeFile(pathName);
			return bitmap == null ? null : new BitmapDrawable(Resources.System, bitmap);
		}

		public static Drawable CreateFromStream(Stream stream, string srcName)
		{
			var bitmap = BitmapFactory.DecodeStream(stream);
			return bitmap == null ? null : new BitmapDrawable(Resources.System, bitmap);
		}

		/// <summary>Loads drawable/NAME (png/jpg/gif/webp or xml), mipmap/NAME, or a colour resource as a ColorDrawable.</summary>
		internal static Drawable FromResource(Resources res, int id)
		{
			if (!ResourceFiles.TryGetName(id, out string type, out string name))
				throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
			// Framework drawables (types starting with android: other than colours) come back as
			// transparent ColorDrawables rather than the system's image that Android loads.
			Drawable d;
			if (type == "color" || type == "android:color")
			{
				int? c = ResourceFiles.ParseColor("@" + type + "/" + name);
				d = c == null ? throw new Resources.NotFoundException("color resource " + name) : new ColorDrawable(new Color(c.Value));
			}
			else if (type.StartsWith("android:"))
				d = new ColorDrawable(Color.Transparent);
			else
				d = FromFile(res, type, name) ?? throw new Resources.NotFoundException("Drawable " + type + "/" + name + " with resource ID #0x" + id.ToString("x") + " not found under " + ResourceFiles.Root);
			d.ResourceId = id;
			d.ResourceName = type + "/" + name;
			return d;
		}

		static Drawable FromFile(Resources res, string type, string name)
		{
			string dir = Path.Combine(ResourceFiles.Root, type);
			if (!Directory.Exists(dir))
				return null;
			string path = Directory.GetFiles(dir, name + ".*").OrderBy(p => p.EndsWith(".xml") ? 1 : 0).FirstOrDefault();
			if (path == null)
				return null;
			if (!path.EndsWith(".xml"))
			{
				var bitmap = BitmapFactory.DecodeFile(path);
				return new BitmapDrawable(res, bitmap ?? Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888));
			}
			return FromXml(res, XDocument.Load(path).Root);
		}

		internal static Drawable FromXml(Resources res, XElement root)
		{
			string Attr(XElement e, string n) => ResourceFiles.Attr(e, n);
			Drawable Ref(XElement e)
			{
				int rid = ResourceFiles.Reference(e, "drawable");
				if (rid != 0)
					return FromResource(res, rid);
				var inner = e.Elements().FirstOrDefault();
				return inner != null ? FromXml(res, inner) : null;
			}
			switch (root.Name.LocalName)
			{
				case "shape":
					var g = new GradientDrawable();
					g.SetShape(Attr(root, "shape") == "oval" ? ShapeType.Oval : Attr(root, "shape") == "line" ? ShapeType.Line : Attr(root, "shape") == "ring" ? ShapeType.Ring : ShapeType.Rectangle);
					var solid = root.Element("solid");
					int? color = solid == null ? null : ResourceFiles.ParseColor(Attr(solid, "color"));
					if (color != null)
						g.SetColor(color.Value);
					var corners = root.Element("corners");
					float? radius = corners == null ? null : ResourceFiles.ParseDimension(Attr(corners, "radius"), res.DisplayMetrics);
					if (radius != null)
						g.SetCornerRadius(radius.Value);
					var stroke = root.Element("stroke");
					if (stroke != null)
						g.SetStroke((int)(ResourceFiles.ParseDimension(Attr(stroke, "width"), res.DisplayMetrics) ?? 0), ResourceFiles.ParseColor(Attr(stroke, "color")) ?? 0);
					return g;
				case "selector":
					var s = new StateListDrawable();
					foreach (var item in root.Elements("item"))
					{
						var states = item.Attributes().Where(a => a.Name.LocalName.StartsWith("state_")).Select(a => (a.Value == "true" ? 1 : -1) * StateListDrawable.StateId(a.Name.LocalName)).ToArray();
						var drawable = Ref(item);
						int? c = ResourceFiles.ParseColor(Attr(item, "color"));
						if (drawable == null && c != null)
							drawable = new ColorDrawable(new Color(c.Value));
						if (drawable != null)
							s.AddState(states, drawable);
					}
					return s;
				case "layer-list":
					return new LayerDrawable(root.Elements("item").Select(Ref).Where(d => d != null).ToArray());
				case "bitmap":
					return Ref(root) ?? new ColorDrawable(Color.Transparent);
				case "color":
					return new ColorDrawable(new Color(ResourceFiles.ParseColor(Attr(root, "color")) ?? 0));
				case "vector":
					int w = (int)(ResourceFiles.ParseDimension(Attr(root, "width"), res.DisplayMetrics) ?? -1);
					int h = (int)(ResourceFiles.ParseDimension(Attr(root, "height"), res.DisplayMetrics) ?? -1);
					return new VectorDrawable(w, h);
				// An unknown root element yields a transparent ColorDrawable, where Android's
				// inflater throws on an invalid drawable tag.
				default:
					return new ColorDrawable(Color.Transparent);
			}
		}

		public partial class ConstantState : Java.Lang.Object
		{
			readonly Drawable drawable;

			internal ConstantState(Drawable drawable)
			{
				this.drawable = drawable;
			}

			/// <summary>
			/// This hands back the very same drawable, so a change made through one holder shows in
			/// every other; Android builds a new instance that shares the state.
			/// </summary>
			public Drawable NewDrawable() => drawable;
		}
	}

	public enum ShapeType
	{
		Rectangle = 0,
		Oval = 1,
		Line = 2,
		Ring = 3,
	}

	public partial class ColorDrawable : Drawable
	{
		public ColorDrawable()
		{
		}

		public ColorDrawable(Color color)
		{
			Color = color;
		}

		public Color Color { get; set; }

		/// <summary>
		/// This fills the canvas's whole bitmap and ignores Bounds and Alpha, where Android's
		/// ColorDrawable fills only its bounds.
		/// </summary>
		public override void Draw(Canvas canvas) => canvas.DrawColor(Color);
	}

	public partial class BitmapDrawable : Drawable
	{
		public BitmapDrawable(Resources res, Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		public BitmapDrawable(Bitmap bitmap) : this(Resources.System, bitmap)
		{
		}

		public Bitmap Bitmap { get; private set; }

		/// <summary>
		/// The bitmap's pixel size is reported as is; the Resources passed to the constructor are
		/// ignored, so there is none of Android's density scaling.
		/// </summary>
		public override int IntrinsicWidth => Bitmap?.Width ?? -1;

		public override int IntrinsicHeight => Bitmap?.Height ?? -1;
	}

	public partial class VectorDrawable : Drawable
	{
		readonly int width;
		readonly int height;

		public VectorDrawable()
		{
			width = height = -1;
		}

		internal VectorDrawable(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public override int IntrinsicWidth => width;

		public override int IntrinsicHeight => height;
	}

	public partial class GradientDrawable : Drawable
	{
		public GradientDrawable()
		{
		}

		public GradientDrawable(Orientation orientation, int[] colors)
		{
			GradientOrientation = orientation;
			Colors = colors;
		}

		public Orientation GradientOrientation { get; set; }

		public int[] Colors { get; private set; }

		public Color? SolidColor { get; private set; }

		public float CornerRadius { get; private set; }

		public float[] CornerRadii { get; private set; }

		public int StrokeWidth { get; private set; }

		public Color StrokeColor { get; private set; }

		public ShapeType Shape { get; private set; }

		public void SetColor(int argb) => SolidColor = new Color(argb);

		public void SetColor(Color color) => SolidColor = color;

		public void SetColors(int[] colors) => Colors = colors;

		public void SetCornerRadius(float radius) => CornerRadius = radius;

		public void SetCornerRadii(float[] radii) => CornerRadii = radii;

		public void SetStroke(int width, int color)
		{
			StrokeWidth = width;
			StrokeColor = new Color(color);
		}

		public void SetStroke(int width, Color color) => SetStroke(width, color.ToArgb());

		public void SetShape(ShapeType shape) => Shape = shape;

		public sealed partial class Orientation : Java.Lang.Object
		{
			Orientation(string name)
			{
				this.name = name;
			}

			readonly string name;

			public static Orientation TopBottom { get; } = new Orientation("TOP_BOTTOM");
			public static Orientation BottomTop { get; } = new Orientation("BOTTOM_TOP");
			public static Orientation LeftRight { get; } = new Orientation("LEFT_RIGHT");
			public static Orientation RightLeft { get; } = new Orientation("RIGHT_LEFT");

			public override string ToString() => name;
		}
	}

	public partial class LayerDrawable : Drawable
	{
		readonly List<Drawable> layers;

		public LayerDrawable(Drawable[] layers)
		{
			this.layers = new List<Drawable>(layers ?? new Drawable[0]);
		}

		public int NumberOfLayers => layers.Count;

		public Drawable GetDrawable(int index) => layers[index];

		/// <summary>
		/// This does nothing and returns false, because layers carry no ids here; Android replaces
		/// the layer that has that id.
		/// </summary>
		public bool SetDrawableByLayerId(int id, Drawable drawable) => false;

		readonly Dictionary<int, Rect> insets = new Dictionary<int, Rect>();

		public Rect GetLayerInset(int index) => insets.TryGetValue(index, out var r) ? r : new Rect();

		public void SetLayerInset(int index, int l, int t, int r, int b) => insets[index] = new Rect(l, t, r, b);

		public override int IntrinsicWidth => layers.Count == 0 ? -1 : layers.Max(l => l.IntrinsicWidth);

		public override int IntrinsicHeight => layers.Count == 0 ? -1 : layers.Max(l => l.IntrinsicHeight);
	}

	public partial class TransitionDrawable : LayerDrawable
	{
		public TransitionDrawable(Drawable[] layers) : base(layers)
		{
		}

		/// <summary>0 shows the first layer, 1 the second (transitions end at once).</summary>
		public int ShownLayer { get; private set; }

		public bool CrossFadeEnabled { get; set; }

		public void StartTransition(int durationMillis) => ShownLayer = 1;

		public void ReverseTransition(int duration) => ShownLayer = 1 - ShownLayer;

		public void ResetTransition() => ShownLayer = 0;
	}

	public partial class StateListDrawable : Drawable
	{
		readonly List<(int[] states, Drawable drawable)> items = new List<(int[], Drawable)>();

		public void AddState(int[] stateSet, Drawable drawable) => items.Add((stateSet, drawable));

		public Drawable Current
		{
			get
			{
				var set = GetState();
				foreach (var (states, drawable) in items)
					if (states.All(s => s > 0 ? set.Contains(s) : !set.Contains(-s)))
						return drawable;
				return null;
			}
		}

		internal static int StateId(string attr)
		{
			switch (attr)
			{
				case "state_pressed": return 16842919;
				case "state_selected": return 16842913;
				case "state_focused": return 16842908;
				case "state_enabled": return 16842910;
				case "state_checked": return 16842912;
				case "state_activated": return 16843518;
				default: return 16842909;
			}
		}
	}

	public partial class AnimationDrawable : Drawable
	{
	}
}
