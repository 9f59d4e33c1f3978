/*
 * Lists a store's services in a recycler view. Each row shows the service name and a tick whose
 * visibility follows the service's Available flag.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Platform.Controls;
using TelmeZo.Models;

namespace NorviVio.Adapters.StoreLocator
{
    /// <summary>
    /// Recycler adapter listing a store's services; the tick is shown only for the services the
    /// store offers.
    /// </summary>
    public class StoreLocatorServicesAdapter : RecyclerView.Adapter
    {
        List<ServiceStore> services;

        /// <summary>
        /// A null list is replaced by an empty one, so ItemCount is 0 and binding is never reached.
        /// </summary>
        public StoreLocatorServicesAdapter(List<ServiceStore> services) =>
            this.services = services ?? new List<ServiceStore>();

        public override int ItemCount => services.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) =>
            new StoreLocatorServicesViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.StoreLocatorServicesItem, parent, false));

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The cast succeeds because OnCreateViewHolder makes only this holder type.
            var view = holder as StoreLocatorServicesViewHolder;
            view.ServiceNameTextView.Text = services[position].ServiceName;
            // Invisible rather than Gone keeps the tick's space, so rows with and without it have
            // the same layout.
            view.ServiceAvailableImageView.Visibility = services[position].Available ? ViewStates.Visible : ViewStates.Invisible;
        }
    }

    public class StoreLocatorServicesViewHolder : RecyclerView.ViewHolder
    {
        public TextViewWithCustomFont ServiceNameTextView { get; private set; }
        public ImageView ServiceAvailableImageView { get; private set; }

        public StoreLocatorServicesViewHolder(View itemView) : base(itemView)
        {
            ServiceNameTextView = itemView.FindViewById<TextViewWithCustomFont>(Resource.Id.ServiceNameTextView);
            ServiceAvailableImageView = itemView.FindViewById<ImageView>(Resource.Id.ServiceAvailableImageView);
        }
    }
}
