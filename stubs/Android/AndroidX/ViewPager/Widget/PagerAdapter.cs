// Stand-in for AndroidX.ViewPager.Widget.PagerAdapter (Xamarin.AndroidX.ViewPager): gives a ViewPager its
// page count and makes and destroys the pages it asks for.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Android.Views;

namespace AndroidX.ViewPager.Widget
{
	public abstract partial class PagerAdapter : Java.Lang.Object
	{
		public const int PositionUnchanged = -1;
		public const int PositionNone = -2;

		readonly List<ViewPager> pagers = new List<ViewPager>();

		protected PagerAdapter()
		{
		}

		protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public abstract int Count { get; }

		public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);

		public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => InstantiateItem((View)container, position);

		public virtual Java.Lang.Object InstantiateItem(View container, int position)
		{
			// AndroidX throws Java's UnsupportedOperationException here, while this stub throws
			// NotSupportedException, so a catch for the Java type will not see it.
			throw new NotSupportedException("Required method instantiateItem was not overridden");
		}

		public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => DestroyItem((View)container, position, @object);

		public virtual void DestroyItem(View container, int position, Java.Lang.Object @object)
		{
			// Same difference as in InstantiateItem: NotSupportedException rather than
			// UnsupportedOperationException.
			throw new NotSupportedException("Required method destroyItem was not overridden");
		}

		public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) => SetPrimaryItem((View)container, position, @object);

		public virtual void SetPrimaryItem(View container, int position, Java.Lang.Object @object)
		{
		}

		public virtual void StartUpdate(ViewGroup container)
		{
		}

		public virtual void FinishUpdate(ViewGroup container)
		{
		}

		public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;

		public virtual float GetPageWidth(int position) => 1f;

		public void NotifyDataSetChanged()
		{
			foreach (var pager in pagers.ToList())
				pager.DataSetChanged();
		}

		internal void Attach(ViewPager pager) => pagers.Add(pager);

		internal void Detach(ViewPager pager) => pagers.Remove(pager);
	}
}
