/*
 * Checkout web screen. When its view is created, it asks IOrderService to transfer the session to
 * checkout, runs the request on the thread pool and blocks until it finishes. It then loads the
 * returned redirect URI with the first value of each header. Any failure yields null, and no page
 * is loaded from here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;

namespace NorviVio.Fragments.Web
{
	public class CheckoutPhoneWebFragment : BaseWebFragment
	{
		public CheckoutPhoneWebFragment(System.Action closeAction) : base(closeAction)
		{
		}

		public CheckoutPhoneWebFragment()
		{
			IsFullScreen = true;
		}

		/// <summary>
		/// Wait blocks the calling thread, here the UI thread in OnCreateView, for the whole
		/// request. A faulted task makes Wait throw, which the catch turns into null.
		/// </summary>
		private RedirectData TransferSessionRequest()
		{
			var orderService = IoCContainer.Current.Resolve<IOrderService>();
			try
			{
				var config = IoCContainer.Current.Resolve<IConfigurationProvider>();
				var transferSessionRequestTask = System.Threading.Tasks.Task.Run(()
					=> orderService.TransferSessionToCheckout(
						IntentUrls.ContinueShopping,
						IntentUrls.GoToMyAccount,
						config.GAClientId));

				transferSessionRequestTask.Wait();

				// Returns the result only for a task that completed without fault; otherwise null.
				return transferSessionRequestTask?.IsCompleted == true && !transferSessionRequestTask.IsFaulted ? transferSessionRequestTask.Result : null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);

			var redirectData = TransferSessionRequest();
			var sessionBag = IoCContainer.Current.Resolve<ShoppingBagViewModel>()?.SessionBag;

			// Without redirect data the view is returned with no load started by this method.
			if (redirectData != null)
			{
				var headers = new Dictionary<string, string>();
				foreach (var (key, value) in redirectData.Headers)
					headers.Add(key, value.First());

				var targetUrl = redirectData.RedirectUri.AbsoluteUri;
				WebView.LoadUrl(targetUrl, headers);
			}

			return view;
		}
	}
}
