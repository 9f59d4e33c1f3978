// Stand-in for Microsoft.AppCenter.AppCenter: records the app secret and the services started; there is
// no App Center service to send to, so everything stays on the device.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
	public static partial class AppCenter
	{
		static readonly List<Type> startedServices = new List<Type>();

		public static string AppSecret { get; private set; }

		public static IReadOnlyList<Type> StartedServices => startedServices;

		public static void Start(string appSecret, params Type[] services)
		{
			AppSecret = appSecret;
			foreach (var service in services)
			{
				if (startedServices.Contains(service))
					continue;
				startedServices.Add(service);
				if (service == typeof(Crashes.Crashes))
					Crashes.Crashes.OnStart();
			}
		}
	}
}
