// Stand-in for the pre-AndroidX Android.Support.V7.Widget.RecyclerView (Xamarin.Android.Support.v7.RecyclerView):
// the AndroidX RecyclerView under its old name. The nested types whose methods take the list itself
// (ItemDecoration, OnScrollListener) and State are redeclared here, so overrides written with the old
// names match; they forward from the AndroidX callbacks (an AndroidX list reaches them as null).
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget
{
	public partial class RecyclerView : AndroidX.RecyclerView.Widget.RecyclerView
	{
		public RecyclerView(Context context) : base(context)
		{
		}

		public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
		}

		protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		internal override AndroidX.RecyclerView.Widget.RecyclerView.State CreateState() => new State { ItemCount = GetAdapter()?.ItemCount ?? 0 };

		public new partial class State : AndroidX.RecyclerView.Widget.RecyclerView.State
		{
		}

		public new abstract partial class ItemDecoration : AndroidX.RecyclerView.Widget.RecyclerView.ItemDecoration
		{
			public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state)
			{
				base.GetItemOffsets(outRect, view, parent, state);
			}

			public sealed override void GetItemOffsets(Rect outRect, View view, AndroidX.RecyclerView.Widget.RecyclerView parent, AndroidX.RecyclerView.Widget.RecyclerView.State state)
			{
				GetItemOffsets(outRect, view, parent as RecyclerView, state as State ?? new State { ItemCount = state?.ItemCount ?? 0 });
			}
		}

		public new abstract partial class OnScrollListener : AndroidX.RecyclerView.Widget.RecyclerView.OnScrollListener
		{
			public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
			{
			}

			public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState)
			{
			}

			public sealed override void OnScrolled(AndroidX.RecyclerView.Widget.RecyclerView recyclerView, int dx, int dy)
			{
				OnScrolled(recyclerView as RecyclerView, dx, dy);
			}

			public sealed override void OnScrollStateChanged(AndroidX.RecyclerView.Widget.RecyclerView recyclerView, int newState)
			{
				OnScrollStateChanged(recyclerView as RecyclerView, newState);
			}
		}
	}
}
