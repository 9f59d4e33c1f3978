// Stand-in for Android.Gms.Common.Apis.GoogleApiClient and Api (Xamarin.GooglePlayServices.Base): a client
// for the APIs added to it; connecting succeeds and tells the connection callbacks on the UI thread.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Gms.Common.Apis
{
	public partial class Api : Java.Lang.Object
	{
		public Api(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	public abstract partial class GoogleApiClient : Java.Lang.Object
	{
		public abstract bool IsConnected { get; }

		public abstract void Connect();

		public abstract void Disconnect();

		public partial interface IConnectionCallbacks : IJavaObject
		{
			void OnConnected(Bundle connectionHint);

			void OnConnectionSuspended(int cause);
		}

		public partial interface IOnConnectionFailedListener : IJavaObject
		{
			void OnConnectionFailed(ConnectionResult result);
		}

		public sealed partial class Builder : Java.Lang.Object
		{
			readonly Context context;
			readonly List<Api> apis = new List<Api>();
			readonly List<IConnectionCallbacks> callbacks = new List<IConnectionCallbacks>();
			readonly List<IOnConnectionFailedListener> failed = new List<IOnConnectionFailedListener>();

			public Builder(Context context)
			{
				this.context = context;
			}

			public Builder AddApi(Api api)
			{
				apis.Add(api);
				return this;
			}

			public Builder AddConnectionCallbacks(IConnectionCallbacks listener)
			{
				callbacks.Add(listener);
				return this;
			}

			public Builder AddOnConnectionFailedListener(IOnConnectionFailedListener listener)
			{
				failed.Add(listener);
				return this;
			}

			public GoogleApiClient Build()
			{
				if (apis.Count == 0)
					throw new Java.Lang.IllegalStateException("must call addApi() to add at least one API");
				// The connection-failed listeners are not passed on, so they are never called
				// here; connecting never fails in this stub.
				return new Client(apis, callbacks);
			}
		}

		sealed class Client : GoogleApiClient
		{
			readonly List<Api> apis;
			readonly List<IConnectionCallbacks> callbacks;
			bool connected;

			public Client(List<Api> apis, List<IConnectionCallbacks> callbacks)
			{
				this.apis = apis;
				this.callbacks = callbacks;
			}

			public override bool IsConnected => connected;

			public override void Connect()
			{
				if (connected)
					return;
				connected = true;
				Action notify = () =>
				{
					if (!connected)
						return;
					foreach (var cb in callbacks.ToArray())
						cb.OnConnected(null);
				};
				var sync = SynchronizationContext.Current;
				// Without a synchronization context the callbacks run inside Connect itself,
				// whereas the library always calls them back later on the main thread.
				if (sync == null)
					notify();
				else
					sync.Post(_ => notify(), null);
			}

			public override void Disconnect() => connected = false;
		}
	}
}
