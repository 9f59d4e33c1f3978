/*
 * Supplies the map marker parts for a store locator built on the Google Maps clustering library.
 * StoreLocatorClusterItem carries a position, store type and branch id for each store.
 * StoreLocatorClusterRenderer picks a pin bitmap by store type when a single store is drawn, and
 * draws clusters with exact-size buckets in black. The three pin bitmaps are rendered from SVG
 * through the IoC container each time a renderer is constructed.
 */
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NorviVio.Platform.Services;
using System;
using TotalPlatformCommon.Shared;
using TelmeZo.ViewModels;
using Xamarin.Forms;
using Android.Runtime;
using Android.Locations;
using Location = Android.Locations.Location;
using TelmeZo.Services.Interfaces;
using Android.OS;
using Android.Graphics;
using Android.App;
using Android.Content.Res;
using Com.Google.Maps.Android.Clustering;
using Com.Google.Maps.Android.Clustering.View;
using Android.Gms.Tasks;
using Android.Graphics.Drawables;
using Color = Android.Graphics.Color;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using NorviVio.Providers;
using Xamarin.Essentials;
using NGraphics;
using TelmeZo.Enumerations;
using TotalPlatformCommon.Shared.Providers.SupportProviders;

namespace NorviVio.Platform.Controls
{
    public class StoreLocatorClusterItem : Java.Lang.Object, IClusterItem
    {
        /// <summary>
        /// Position is what the clustering library reads; title and snippet stay empty for every
        /// item.
        /// </summary>
        public LatLng Position { get; set; }
        public string Snippet => string.Empty;
        public string Title => string.Empty;
        public StoreType StoreType { get; set; }
        public string BranchId { get; set; }

        /// <summary>
        /// The Xamarin runtime uses this to wrap an existing Java instance; the properties are then
        /// left unset.
        /// </summary>
        public StoreLocatorClusterItem(System.IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public StoreLocatorClusterItem(double lat, double lng, StoreType storeType, string branchId)
        {
            Position = new LatLng(lat, lng);
            StoreType = storeType;
            BranchId = branchId;
        }
    }

    public class StoreLocatorClusterRenderer : DefaultClusterRenderer
    {
        /// <summary>
        /// Field initialisers resolve ISvgProvider and render each 40 by 50 pin. The provider must
        /// be registered, and must return a BitmapImage, before a renderer is created.
        /// </summary>
        private BitmapDescriptor welvalinStorePin = BitmapDescriptorFactory.FromBitmap(((BitmapImage)IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("StoreMapPinIcon", 40, 50)).Bitmap);
        private BitmapDescriptor welvalinClearancePin = BitmapDescriptorFactory.FromBitmap(((BitmapImage)IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("StoreMapPinIconClearance", 40, 50)).Bitmap);
        private BitmapDescriptor welvalinHomePin = BitmapDescriptorFactory.FromBitmap(((BitmapImage)IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("StoreMapPinIconHome", 40, 50)).Bitmap);

        public BitmapDescriptor WelvalinStorePin
        {
            get => welvalinStorePin;
        }

        public BitmapDescriptor ClearancePin
        {
            get => welvalinClearancePin;
        }

        public BitmapDescriptor WelvalinHomePin
        {
            get => welvalinHomePin;
        }

        public StoreLocatorClusterRenderer(Context context, GoogleMap map, ClusterManager clusterManager) : base(context, map, clusterManager)
        {
        }

        protected override void OnBeforeClusterItemRendered(Java.Lang.Object cluster, MarkerOptions markerOptions)
        {
            // Items must be StoreLocatorClusterItem; any other type makes clusterItem null and the
            // welvalin line throws.
            var clusterItem = cluster as StoreLocatorClusterItem;
            markerOptions.SetIcon(GetStoreBitMap(clusterItem.StoreType));
        }

        /// <summary>
        /// StoreType values other than the three listed fall back to the general store pin.
        /// </summary>
        public BitmapDescriptor GetStoreBitMap(StoreType storeType)
        {
            switch (storeType)
            {
                case StoreType.AllStore:
                    return WelvalinStorePin;
                case StoreType.Clerance:
                    return ClearancePin;
                case StoreType.Home:
                    return WelvalinHomePin;
            }
            return WelvalinStorePin;
        }

        protected override int GetBucket(ICluster cluster)
        {
            // Returning the exact size gives each cluster size its own bucket instead of the
            // library's grouped ranges, so a cluster of 13 is handled apart from a cluster of 17.
            return cluster.Size;
        }

        protected override int GetColor(int clusterSize)
        {
            // Every cluster size gets the same black colour.
            return Color.Black;
        }
    }
}
