// Stand-in for AndroidX.ConstraintLayout.Widget.ConstraintHelper (Xamarin.AndroidX.ConstraintLayout): a
// view that names other views of its ConstraintLayout by id (app:constraint_referenced_ids).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ConstraintLayout.Widget
{
	public abstract partial class ConstraintHelper : View
	{
		readonly List<int> ids = new List<int>();

		protected ConstraintHelper(Context context) : base(context)
		{
		}

		protected ConstraintHelper(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			var referenced = attrs?.GetAttributeValue("http://schemas.android.com/apk/res-auto", "constraint_referenced_ids");
			if (string.IsNullOrEmpty(referenced))
				return;
			foreach (var name in referenced.Split(','))
			{
				var id = context.Resources.GetIdentifier(name.Trim(), "id", context.PackageName);
				if (id != 0)
					ids.Add(id);
			}
		}

		protected ConstraintHelper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public int[] GetReferencedIds() => ids.ToArray();

		public void SetReferencedIds(int[] ids)
		{
			this.ids.Clear();
			this.ids.AddRange(ids);
		}

		internal IEnumerable<View> ReferencedViews()
		{
			if (!(Parent is ViewGroup parent))
				yield break;
			foreach (var id in ids)
			{
				var view = parent.FindViewById(id);
				if (view != null)
					yield return view;
			}
		}
	}
}
