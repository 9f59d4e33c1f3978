/*
 * Sends debug and error messages to an App Center logging provider as tracked events, with the
 * runtime class name as the source and "Debug" or "Error" as the level.
 */
using System;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;

namespace NorviVio.Helpers
{
	public class AndroidAppCenterLoggingHelper
	{
		public readonly IAppCenterLoggingProvider _appCenterLoggingProvider;

		public AndroidAppCenterLoggingHelper(IAppCenterLoggingProvider appCenterLoggingProvider)
		{
			_appCenterLoggingProvider = appCenterLoggingProvider;
		}


		public void Debug(string message)
		{
			_appCenterLoggingProvider.TrackEvent(GetType().Name, message, null, "Debug", "", "");
		}

		public void Error(string errorMessage)
		{
			_appCenterLoggingProvider.TrackEvent(GetType().Name, errorMessage, null, "Error", "", "");
		}

		/// <summary>
		/// The exception message comes first: "Timeout" and "save" give "Timeout:save".
		/// </summary>
		public void Error(string errorMessage, Exception ex)
		{
			_appCenterLoggingProvider.TrackEvent(GetType().Name, string.Concat(ex.Message, ':', errorMessage), null, "Error", "", "");
		}
	}
}
