/*
 * RecyclerView view holder base that can be built from a layout resource, inflating it against the
 * parent without attaching it.
 */
using System;

namespace TotalPlatformCommon.Android.Views
{
    public abstract class BaseTPViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
    {
        /// <summary>
        /// These strings equal the parameter names of the inflating constructor.
        /// </summary>
        public const string ConstructorResId = "layoutResource";
        public const string ConstructorParent = "parent";

		/// <summary>
		/// The IntPtr and JniHandleOwnership constructor is the form Xamarin.Android uses to wrap
		/// an existing Java instance.
		/// </summary>
		public BaseTPViewHolder(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
        	: base(javaReference, transfer)
        { }

        public BaseTPViewHolder(global::Android.Content.Context context, int layoutResource, global::Android.Views.ViewGroup parent)
			: base(Inflate(context, layoutResource, parent))
        { }

        private static global::Android.Views.View Inflate(global::Android.Content.Context context, int layoutResource, global::Android.Views.ViewGroup parent)
            => global::Android.Views.LayoutInflater.FromContext(context).Inflate(layoutResource, parent, false);
    }
}
