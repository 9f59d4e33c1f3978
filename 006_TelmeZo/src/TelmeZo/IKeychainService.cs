/*
 * Marked Obsolete, so every use raises a warning pointing to IKeychainProvider, which it extends
 * with a bool-returning save and a load of BrariTraAccountDetailsResponse.
 */
using TelmeZo.Models;
using TelmeZo.Models.Braritra;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers.SupportProviders;

namespace TelmeZo
{
	[System.Obsolete("Use IKeychainProvider.")]
	public interface IKeychainService : IKeychainProvider
	{
		bool SaveBrariTraAccountDetailsResponse(BrariTraAccountDetailsResponse brariTraAccountDetailsResponse);

		BrariTraAccountDetailsResponse GetBrariTraAccountDetailsResponse();
	}
}
