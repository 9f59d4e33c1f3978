// Stand-in for Android.Widget's layouts (FrameLayout, LinearLayout, RelativeLayout, TableLayout, TableRow,
// GridLayout) and their layout parameters: children and parameters are kept; nothing is measured or drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public partial class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context)
		{
		}

		public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
		}

		public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
		}

		protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public Android.Graphics.Drawables.Drawable Foreground { get; set; }

		public bool MeasureAllChildren { get; set; }

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

		public new partial class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height)
			{
			}

			public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height)
			{
				Gravity = gravity;
			}

			public LayoutParams(ViewGroup.LayoutParams source) : base(source)
			{
				if (source is LayoutParams f)
					Gravity = f.Gravity;
			}

			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
			{
				Gravity = LayoutAttributes.Gravity(attrs, "layout_gravity", (GravityFlags)(-1));
			}

			protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
		}
	}

	public partial class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context)
		{
		}

		public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Orientation = LayoutAttributes.Get(attrs, "orientation") == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
			Gravity = LayoutAttributes.Gravity(attrs, "gravity", GravityFlags.Start | GravityFlags.Top);
			if (float.TryParse(LayoutAttributes.Get(attrs, "weightSum"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float weightSum))
				WeightSum = weightSum;
		}

		/// <summary>
		/// defStyleAttr is ignored here, as is defStyleRes in the next constructor. Android takes
		/// default attribute values from that style.
		/// </summary>
		public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
		{
		}

		public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs)
		{
		}

		protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public Orientation Orientation { get; set; } = Orientation.Horizontal;

		public GravityFlags Gravity { get; private set; } = GravityFlags.Start | GravityFlags.Top;

		/// <summary>
		/// This stub stores the value as given. Android's setGravity adds Start when no horizontal
		/// bits are set and Top when no vertical bits are set.
		/// </summary>
		public void SetGravity(GravityFlags gravity) => Gravity = gravity;

		/// <summary>
		/// This stub ORs in the argument unmasked, so any vertical bits in it stay. Android first
		/// masks it to its horizontal bits, and SetVerticalGravity likewise keeps only vertical
		/// bits there.
		/// </summary>
		public void SetHorizontalGravity(GravityFlags horizontalGravity) => Gravity = (Gravity & ~GravityFlags.RelativeHorizontalGravityMask) | horizontalGravity;

		public void SetVerticalGravity(GravityFlags verticalGravity) => Gravity = (Gravity & ~GravityFlags.VerticalGravityMask) | verticalGravity;

		public float WeightSum { get; set; } = -1f;

		public bool BaselineAligned { get; set; } = true;

		public ShowDividers ShowDividers { get; set; }

		public Android.Graphics.Drawables.Drawable DividerDrawable { get; set; }

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => Orientation == Orientation.Horizontal ? new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent) : new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

		public new partial class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height)
			{
			}

			public LayoutParams(int width, int height, float weight) : base(width, height)
			{
				Weight = weight;
			}

			public LayoutParams(ViewGroup.LayoutParams p) : base(p)
			{
				if (p is LayoutParams l)
				{
					Weight = l.Weight;
					Gravity = l.Gravity;
				}
			}

			public LayoutParams(MarginLayoutParams source) : this((ViewGroup.LayoutParams)source)
			{
			}

			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
			{
				if (float.TryParse(LayoutAttributes.Get(attrs, "layout_weight"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float weight))
					Weight = weight;
				Gravity = LayoutAttributes.Gravity(attrs, "layout_gravity", (GravityFlags)(-1));
			}

			protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			public float Weight { get; set; }

			public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
		}
	}

	public enum Orientation
	{
		Horizontal = 0,
		Vertical = 1,
	}

	[Flags]
	public enum ShowDividers
	{
		None = 0,
		Beginning = 1,
		Middle = 2,
		End = 4,
	}

	public partial class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context) : base(context)
		{
		}

		public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Gravity = LayoutAttributes.Gravity(attrs, "gravity", GravityFlags.Start | GravityFlags.Top);
		}

		public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
		{
		}

		public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs)
		{
		}

		protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public GravityFlags Gravity { get; private set; } = GravityFlags.Start | GravityFlags.Top;

		/// <summary>
		/// As in LinearLayout, this stub adds no Start or Top defaults here, and the two setters
		/// below OR in their argument unmasked, unlike Android.
		/// </summary>
		public void SetGravity(GravityFlags gravity) => Gravity = gravity;

		public void SetHorizontalGravity(GravityFlags horizontalGravity) => Gravity = (Gravity & ~GravityFlags.RelativeHorizontalGravityMask) | horizontalGravity;

		public void SetVerticalGravity(GravityFlags verticalGravity) => Gravity = (Gravity & ~GravityFlags.VerticalGravityMask) | verticalGravity;

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

		public new partial class LayoutParams : MarginLayoutParams
		{
			static readonly string[] ruleAttributes =
			{
				"layout_toLeftOf", "layout_toRightOf", "layout_above", "layout_below", "layout_alignBaseline", "layout_alignLeft",
				"layout_alignTop", "layout_alignRight", "layout_alignBottom", "layout_alignParentLeft", "layout_alignParentTop",
				"layout_alignParentRight", "layout_alignParentBottom", "layout_centerInParent", "layout_centerHorizontal",
				"layout_centerVertical", "layout_toStartOf", "layout_toEndOf", "layout_alignStart", "layout_alignEnd",
				"layout_alignParentStart", "layout_alignParentEnd",
			};

			readonly int[] rules = new int[ruleAttributes.Length];

			public LayoutParams(int w, int h) : base(w, h)
			{
			}

			public LayoutParams(ViewGroup.LayoutParams source) : base(source)
			{
				if (source is LayoutParams r)
					Array.Copy(r.rules, rules, rules.Length);
			}

			public LayoutParams(MarginLayoutParams source) : this((ViewGroup.LayoutParams)source)
			{
			}

			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
			{
				for (int i = 0; i < ruleAttributes.Length; i++)
				{
					string value = LayoutAttributes.Get(attrs, ruleAttributes[i]);
					if (value == null)
						continue;
					rules[i] = value == "true" ? -1 : value == "false" ? 0 : Android.Content.Res.ResourceFiles.ResolveReference(value);
				}
			}

			protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// This stub neither reads this from layout_alignWithParentIfMissing nor copies it in
			/// the copy constructor. Android does both.
			/// </summary>
			public bool AlignWithParent { get; set; }

			public void AddRule(LayoutRules verb) => rules[(int)verb] = -1;

			public void AddRule(LayoutRules verb, int subject) => rules[(int)verb] = subject;

			public void RemoveRule(LayoutRules verb) => rules[(int)verb] = 0;

			public int GetRule(LayoutRules verb) => rules[(int)verb];

			public int[] GetRules() => (int[])rules.Clone();
		}
	}

	public enum LayoutRules
	{
		LeftOf = 0,
		RightOf = 1,
		Above = 2,
		Below = 3,
		AlignBaseline = 4,
		AlignLeft = 5,
		AlignTop = 6,
		AlignRight = 7,
		AlignBottom = 8,
		AlignParentLeft = 9,
		AlignParentTop = 10,
		AlignParentRight = 11,
		AlignParentBottom = 12,
		CenterInParent = 13,
		CenterHorizontal = 14,
		CenterVertical = 15,
		StartOf = 16,
		EndOf = 17,
		AlignStart = 18,
		AlignEnd = 19,
		AlignParentStart = 20,
		AlignParentEnd = 21,
		True = -1,
	}

	public partial class TableLayout : LinearLayout
	{
		public TableLayout(Context context) : base(context)
		{
			Orientation = Orientation.Vertical;
		}

		public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Orientation = Orientation.Vertical;
		}

		protected TableLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public bool StretchAllColumns { get; set; }

		public bool ShrinkAllColumns { get; set; }

		/// <summary>
		/// Does nothing in this stub. Android records the column as stretchable for its measuring.
		/// </summary>
		public void SetColumnStretchable(int columnIndex, bool isStretchable)
		{
		}

		public new partial class LayoutParams : LinearLayout.LayoutParams
		{
			public LayoutParams(int w, int h) : base(w, h)
			{
			}

			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
			{
			}
		}
	}

	public partial class TableRow : LinearLayout
	{
		public TableRow(Context context) : base(context)
		{
		}

		public TableRow(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected TableRow(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public new partial class LayoutParams : LinearLayout.LayoutParams
		{
			public LayoutParams() : base(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
			{
			}

			public LayoutParams(int w, int h) : base(w, h)
			{
			}

			public LayoutParams(int w, int h, float weight) : base(w, h, weight)
			{
			}

			public LayoutParams(int column) : this()
			{
				Column = column;
			}

			/// <summary>
			/// layout_column and layout_span are not read here, so Column stays -1 and Span stays
			/// 1. Android's TableRow.LayoutParams takes both from the XML.
			/// </summary>
			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
			{
			}

			public int Column { get; set; } = -1;

			public int Span { get; set; } = 1;
		}
	}

	public partial class GridLayout : ViewGroup
	{
		public const int Undefined = int.MinValue;

		public GridLayout(Context context) : base(context)
		{
		}

		/// <summary>
		/// This stub reads only columnCount and rowCount. Android also takes orientation and its
		/// other grid attributes from the XML.
		/// </summary>
		public GridLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			ColumnCount = int.TryParse(LayoutAttributes.Get(attrs, "columnCount"), out int c) ? c : Undefined;
			RowCount = int.TryParse(LayoutAttributes.Get(attrs, "rowCount"), out int r) ? r : Undefined;
		}

		protected GridLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public int ColumnCount { get; set; } = Undefined;

		public int RowCount { get; set; } = Undefined;

		public GridOrientation Orientation { get; set; }

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams();

		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

		public static Spec InvokeSpec(int start) => new Spec(start, 1, 0f);

		public static Spec InvokeSpec(int start, int size) => new Spec(start, size, 0f);

		public static Spec InvokeSpec(int start, float weight) => new Spec(start, 1, weight);

		public static Spec InvokeSpec(int start, int size, float weight) => new Spec(start, size, weight);

		public static Spec InvokeSpec(int start, Alignment alignment, float weight) => new Spec(start, 1, weight) { Alignment = alignment };

		public static Alignment Fill { get; } = new Alignment("FILL");

		public static Alignment Center { get; } = new Alignment("CENTER");

		public static Alignment Start { get; } = new Alignment("START");

		public static Alignment End { get; } = new Alignment("END");

		public partial class Alignment : Java.Lang.Object
		{
			readonly string name;

			internal Alignment(string name)
			{
				this.name = name;
			}

			public override string ToString() => name;
		}

		public partial class Spec : Java.Lang.Object
		{
			internal Spec(int start, int size, float weight)
			{
				Start = start;
				Size = size;
				Weight = weight;
			}

			public int Start { get; }

			public int Size { get; }

			public float Weight { get; }

			public Alignment Alignment { get; internal set; }
		}

		public new partial class LayoutParams : MarginLayoutParams
		{
			public LayoutParams() : this(new Spec(Undefined, 1, 0f), new Spec(Undefined, 1, 0f))
			{
			}

			public LayoutParams(Spec rowSpec, Spec columnSpec) : base(WrapContent, WrapContent)
			{
				RowSpec = rowSpec;
				ColumnSpec = columnSpec;
			}

			public LayoutParams(ViewGroup.LayoutParams @params) : base(@params)
			{
				RowSpec = new Spec(Undefined, 1, 0f);
				ColumnSpec = new Spec(Undefined, 1, 0f);
			}

			/// <summary>
			/// Only layout_row and layout_column are read here, so spans stay 1 and weights 0.
			/// Android also reads the spans, weights and layout_gravity.
			/// </summary>
			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
			{
				int row = int.TryParse(LayoutAttributes.Get(attrs, "layout_row"), out int r) ? r : Undefined;
				int column = int.TryParse(LayoutAttributes.Get(attrs, "layout_column"), out int col) ? col : Undefined;
				RowSpec = new Spec(row, 1, 0f);
				ColumnSpec = new Spec(column, 1, 0f);
			}

			public Spec RowSpec { get; set; }

			public Spec ColumnSpec { get; set; }

			/// <summary>
			/// This stub only stores the value. Android's setGravity rewrites the alignment of
			/// RowSpec and ColumnSpec from it.
			/// </summary>
			public void SetGravity(GravityFlags gravity) => Gravity = gravity;

			public GravityFlags Gravity { get; private set; }
		}
	}

	public enum GridOrientation
	{
		Horizontal = 0,
		Vertical = 1,
	}
}
