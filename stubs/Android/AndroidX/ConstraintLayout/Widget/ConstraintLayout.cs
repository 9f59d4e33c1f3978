// Stand-in for AndroidX.ConstraintLayout.Widget.ConstraintLayout (Xamarin.AndroidX.ConstraintLayout): a
// view group whose children's LayoutParams keep the constraints set on them (nothing is measured).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ConstraintLayout.Widget
{
	public partial class ConstraintLayout : ViewGroup
	{
		public ConstraintLayout(Context context) : base(context)
		{
		}

		public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public ConstraintLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
		}

		protected ConstraintLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

		public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
		{
			base.AddView(child, index, @params as LayoutParams ?? new LayoutParams(@params));
		}

		public new partial class LayoutParams : ViewGroup.MarginLayoutParams
		{
			const string AppNamespace = "http://schemas.android.com/apk/res-auto";

			public const int ParentId = 0;
			public const int Unset = -1;
			public const int MatchConstraint = 0;

			public LayoutParams(int width, int height) : base(width, height)
			{
			}

			public LayoutParams(ViewGroup.LayoutParams source) : base(source)
			{
				if (source is LayoutParams other)
					other.CopyTo(this);
			}

			/// <summary>
			/// Only the side anchors, both biases and the dimension ratio are read here; the
			/// library's LayoutParams also reads attributes such as chain styles and gone margins,
			/// which stay at their defaults in this stub.
			/// </summary>
			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
			{
				LeftToLeft = Anchor(attrs, "layout_constraintLeft_toLeftOf");
				LeftToRight = Anchor(attrs, "layout_constraintLeft_toRightOf");
				RightToLeft = Anchor(attrs, "layout_constraintRight_toLeftOf");
				RightToRight = Anchor(attrs, "layout_constraintRight_toRightOf");
				TopToTop = Anchor(attrs, "layout_constraintTop_toTopOf");
				TopToBottom = Anchor(attrs, "layout_constraintTop_toBottomOf");
				BottomToTop = Anchor(attrs, "layout_constraintBottom_toTopOf");
				BottomToBottom = Anchor(attrs, "layout_constraintBottom_toBottomOf");
				BaselineToBaseline = Anchor(attrs, "layout_constraintBaseline_toBaselineOf");
				StartToStart = Anchor(attrs, "layout_constraintStart_toStartOf");
				StartToEnd = Anchor(attrs, "layout_constraintStart_toEndOf");
				EndToStart = Anchor(attrs, "layout_constraintEnd_toStartOf");
				EndToEnd = Anchor(attrs, "layout_constraintEnd_toEndOf");
				HorizontalBias = attrs.GetAttributeFloatValue(AppNamespace, "layout_constraintHorizontal_bias", 0.5f);
				VerticalBias = attrs.GetAttributeFloatValue(AppNamespace, "layout_constraintVertical_bias", 0.5f);
				DimensionRatio = attrs.GetAttributeValue(AppNamespace, "layout_constraintDimensionRatio");
			}

			// "parent" is the ConstraintLayout itself; anything else names a sibling's id.
			static int Anchor(IAttributeSet attrs, string name)
			{
				var value = attrs.GetAttributeValue(AppNamespace, name);
				if (value == null)
					return Unset;
				if (value == "parent")
					return ParentId;
				return attrs.GetAttributeResourceValue(AppNamespace, name, Unset);
			}

			public int LeftToLeft { get; set; } = Unset;

			public int LeftToRight { get; set; } = Unset;

			public int RightToLeft { get; set; } = Unset;

			public int RightToRight { get; set; } = Unset;

			public int TopToTop { get; set; } = Unset;

			public int TopToBottom { get; set; } = Unset;

			public int BottomToTop { get; set; } = Unset;

			public int BottomToBottom { get; set; } = Unset;

			public int BaselineToBaseline { get; set; } = Unset;

			public int StartToStart { get; set; } = Unset;

			public int StartToEnd { get; set; } = Unset;

			public int EndToStart { get; set; } = Unset;

			public int EndToEnd { get; set; } = Unset;

			public float HorizontalBias { get; set; } = 0.5f;

			public float VerticalBias { get; set; } = 0.5f;

			public string DimensionRatio { get; set; }

			internal void CopyTo(LayoutParams other)
			{
				other.LeftToLeft = LeftToLeft;
				other.LeftToRight = LeftToRight;
				other.RightToLeft = RightToLeft;
				other.RightToRight = RightToRight;
				other.TopToTop = TopToTop;
				other.TopToBottom = TopToBottom;
				other.BottomToTop = BottomToTop;
				other.BottomToBottom = BottomToBottom;
				other.BaselineToBaseline = BaselineToBaseline;
				other.StartToStart = StartToStart;
				other.StartToEnd = StartToEnd;
				other.EndToStart = EndToStart;
				other.EndToEnd = EndToEnd;
				other.HorizontalBias = HorizontalBias;
				other.VerticalBias = VerticalBias;
				other.DimensionRatio = DimensionRatio;
			}
		}
	}
}
