// Stand-in for AndroidX.CoordinatorLayout.Widget.CoordinatorLayout (Xamarin.AndroidX.CoordinatorLayout): a
// view group whose children can carry a Behavior in their LayoutParams; when a scrolling view inside
// it scrolls, each child's behaviour is offered the nested scroll.
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.CoordinatorLayout.Widget
{
	public partial class CoordinatorLayout : ViewGroup
	{
		public CoordinatorLayout(Context context) : base(context)
		{
		}

		public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public CoordinatorLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
		}

		protected CoordinatorLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

		public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
		{
			base.AddView(child, index, @params as LayoutParams ?? new LayoutParams(@params));
		}

		// Called by a scrolling descendant (target) that scrolled by dx, dy.
		internal void DispatchNestedScroll(View target, int dx, int dy)
		{
			var direct = target;
			while (direct != null && direct.Parent != this)
				direct = direct.Parent as View;
			for (var i = 0; i < ChildCount; i++)
			{
				var child = GetChildAt(i);
				var behavior = (child.LayoutParameters as LayoutParams)?.Behavior;
				if (behavior == null)
					continue;
				var axes = (dy != 0 ? 2 : 0) | (dx != 0 ? 1 : 0);
				// Each call starts, scrolls and stops at once, reporting all of dx, dy as consumed
				// and nothing as unconsumed. The library starts once per gesture, also calls
				// OnNestedScrollAccepted and OnNestedPreScroll, and takes the axes from the
				// target's startNestedScroll instead of from this step's signs.
				if (behavior.OnStartNestedScroll(this, child, direct ?? target, target, axes, 0))
				{
					behavior.OnNestedScroll(this, child, target, dx, dy, 0, 0, 0, new int[2]);
					behavior.OnStopNestedScroll(this, child, target, 0);
				}
			}
		}

		public new partial class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height)
			{
			}

			public LayoutParams(ViewGroup.LayoutParams source) : base(source)
			{
			}

			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
			{
				var name = attrs.GetAttributeValue("http://schemas.android.com/apk/res-auto", "layout_behavior");
				if (!string.IsNullOrEmpty(name))
				{
					// A name that matches no app type leaves Behavior null here. The library
					// throws when it cannot load the class, and it resolves a name that begins
					// with a dot against the app's package.
					var type = Behavior.FindType(name);
					if (type != null)
						Behavior = (Behavior)Activator.CreateInstance(type, c, attrs);
				}
			}

			public Behavior Behavior { get; set; }
		}

		public abstract partial class Behavior : Java.Lang.Object
		{
			protected Behavior()
			{
			}

			protected Behavior(Context context, IAttributeSet attrs)
			{
			}

			internal static Type FindType(string name)
				=> Android.Content.PM.PackageManager.AppTypes().FirstOrDefault(type => string.Equals(type.FullName, name, StringComparison.OrdinalIgnoreCase) && typeof(Behavior).IsAssignableFrom(type));

			public virtual bool OnStartNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View directTargetChild, View target, int axes)
			{
				return false;
			}

			public virtual bool OnStartNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View directTargetChild, View target, int axes, int type)
			{
				return type == 0 && OnStartNestedScroll(coordinatorLayout, child, directTargetChild, target, axes);
			}

			public virtual void OnNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View target, int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed)
			{
			}

			public virtual void OnNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View target, int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed, int type)
			{
				if (type == 0)
					OnNestedScroll(coordinatorLayout, child, target, dxConsumed, dyConsumed, dxUnconsumed, dyUnconsumed);
			}

			public virtual void OnNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View target, int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed, int type, int[] consumed)
			{
				consumed[0] += dxUnconsumed;
				consumed[1] += dyUnconsumed;
				OnNestedScroll(coordinatorLayout, child, target, dxConsumed, dyConsumed, dxUnconsumed, dyUnconsumed, type);
			}

			public virtual void OnStopNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View target)
			{
			}

			public virtual void OnStopNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View target, int type)
			{
				if (type == 0)
					OnStopNestedScroll(coordinatorLayout, child, target);
			}
		}
	}
}
