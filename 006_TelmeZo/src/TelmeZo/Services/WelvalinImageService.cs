/*
 * Implements the shared image-service interface with bodies that do nothing, so preload and cancel
 * calls from the preload queue return at once.
 */
using System;
using TinyIoC;
using TinyMessenger;

namespace TelmeZo.Services
{
    public class WelvalinImageService : TotalPlatformCommon.Shared.Services.Interfaces.IImageService
	{
		public void ExecuteInvalidateCache()
		{
		}

		public void ExecuteCancelPendingTasks()
		{
		}

		public void ExecutePreloadImage(string imageUrl)
		{
        }

		public void ExecutePreloadImageWithDataSuccess<T>(string imageUrl, int padding, T callBackDataObject, Action<float, T> successAction)
		{
		}
	}
}
