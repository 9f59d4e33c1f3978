/*
 * Turns Java listener callbacks into .NET events. The implementor is a Java-visible object whose
 * beaconAdded and beaconDropped calls raise EventHandler delegates. Each call wraps the event
 * object in BeaconAddedEventArgs or BeaconDroppedEventArgs and passes the stored sender. __IsEmpty
 * reports when no handler remains attached.
 */
using System;
using Android.Runtime;
using Com.Lorvetec.Mpulse.Core.Beacons;
using Java.Lang;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Collection.Events {
	[global::Android.Runtime.Register ("mono/com/lorvetec/mpulse/core/collection/events/MPBeaconCollectorEventListenerImplementor")]
	internal sealed class IMPBeaconCollectorEventListenerImplementor : global::Java.Lang.Object, global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListener {
	
		object sender;

		/// <summary>
		/// Creates the Java counterpart with its no-argument constructor and takes over the local
		/// reference. The sender is stored only after the handle is bound.
		/// </summary>
		public IMPBeaconCollectorEventListenerImplementor (object? sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/lorvetec/mpulse/core/collection/events/MPBeaconCollectorEventListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}
	
		public EventHandler<Com.Lorvetec.Mpulse.Core.Collection.Events.BeaconAddedEventArgs>? BeaconAddedHandler;
		public void BeaconAdded (Com.Lorvetec.Mpulse.Core.Collection.Events.MPBeaconCollectorEventObject? p0)
		{
			// Copying the delegate into a local means a handler removed between the null check and
			// the call cannot cause a null dereference.
			var __h = BeaconAddedHandler;
			if (__h != null)
				__h (sender, new Com.Lorvetec.Mpulse.Core.Collection.Events.BeaconAddedEventArgs (p0));
		}
	
		public EventHandler<Com.Lorvetec.Mpulse.Core.Collection.Events.BeaconDroppedEventArgs>? BeaconDroppedHandler;
		public void BeaconDropped (Com.Lorvetec.Mpulse.Core.Collection.Events.MPBeaconCollectorDropEventObject? p0)
		{
			var __h = BeaconDroppedHandler;
			if (__h != null)
				__h (sender, new Com.Lorvetec.Mpulse.Core.Collection.Events.BeaconDroppedEventArgs (p0));
		}

		/// <summary>
		/// True only when both handlers are null, so the caller can tell that this listener has no
		/// subscribers left.
		/// </summary>
		internal static bool __IsEmpty (IMPBeaconCollectorEventListenerImplementor value)
		{
			return value.BeaconAddedHandler == null && value.BeaconDroppedHandler == null;
		}
	}



	/// <summary>
	/// Carries the added event as P0; it is null when Java passed null.
	/// </summary>
	public class BeaconAddedEventArgs : global::System.EventArgs {

		public BeaconAddedEventArgs (MPBeaconCollectorEventObject? p0)
		{
			this.p0 = p0;
		}
			
		MPBeaconCollectorEventObject? p0;
		public MPBeaconCollectorEventObject? P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Carries the drop event as P0, which may be null.
	/// </summary>
	public class BeaconDroppedEventArgs : global::System.EventArgs {

		public BeaconDroppedEventArgs (MPBeaconCollectorDropEventObject? p0)
		{
			this.p0 = p0;
		}
			
		MPBeaconCollectorDropEventObject? p0;
		public MPBeaconCollectorDropEventObject? P0 {
			get { return p0; }
		}
	}
}
