/*
 * Web fragment that, on its first start with InitRequired, asks WebViewViewModel for a session
 * transfer. It stores the redirect's host and scheme in the shared static fields, sets two cookies
 * and loads the redirect URI with its headers, leaving TargetUrl to the web client. Later starts
 * load TargetUrl directly when it contains "http", or join it to the stored scheme and host unless
 * the start follows a pause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using TelmeZo.ViewModels;

namespace NorviVio.Fragments.Web
{
	public class BrariTraWebFragment: BrariTraBaseWebFragment
	{
		public BrariTraWebFragment(Action closeAction) : base(closeAction)
		{
		}

		public BrariTraWebFragment()
		{
			IsFullScreen = true;
		}

		public bool InitRequired;
		public bool initialised;
		/// <summary>
		/// When false, the WebView is made invisible but keeps its layout space.
		/// </summary>
		public bool ShouldPresent = true;
		public string TargetUrl = "";
		public bool useLocalCache = false;
		/// <summary>
		/// Set in OnPause and cleared in OnResume. Since OnStart runs before OnResume, it is still
		/// true during the OnStart that follows a pause.
		/// </summary>
		bool fromPause;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			if (!ShouldPresent)
			{
				WebView.Visibility = ViewStates.Invisible;
			}

			return view;
		}

		public override void OnStart()
		{
			if (useLocalCache)
			{
				WebView.Settings.CacheMode = CacheModes.CacheElseNetwork;
			}
			
			// When neither initialised nor InitRequired is set, nothing is loaded on this start.
			// The later else-if branches only run once initialised is true.
			if(!initialised)
			{
				if(InitRequired)
				{
					// Set before the asynchronous load starts, so another OnStart during the
					// transfer does not begin a second one.
					initialised = true;
				
					LoadRedirect();

					// async void: OnStart continues to base.OnStart without waiting, and the page
					// loads when the transfer completes.
					async void LoadRedirect()
					{
					// Awaits the task result; a failed transfer yields null.
					try
					{
						WebViewViewModel.redirectData = await WebViewViewModel.TransferSessionRequest();
					}
					catch (Exception)
					{
						WebViewViewModel.redirectData = null;
					}
					// A null redirect leaves both shared fields null.
					baseUrl = WebViewViewModel.redirectData?.RedirectUri?.Host;
					scheme = WebViewViewModel.redirectData?.RedirectUri?.Scheme;
				
					if (WebViewViewModel.redirectData != null)
					{
						CookieManager cookieManager = CookieManager.Instance;
						cookieManager.SetCookie(baseUrl, "UKBrariTraAppMode=true;Domain=" + baseUrl);
						cookieManager.SetCookie(baseUrl, "UKAppMode=true;Domain=" + baseUrl);

						var headers = new Dictionary<string, string>();
						// Only the first value of each header is sent.
						foreach (var (key, value) in WebViewViewModel.redirectData.Headers)
							headers.Add(key, value.First());

						if(!String.IsNullOrEmpty(TargetUrl))
						{
							// A target containing "http" is treated as absolute; anything else is
							// joined to the redirect's scheme and host.
							if(TargetUrl.Contains("http"))
							{
								brariTraWebViewClient.TargetUrl = TargetUrl;
							}
							else
							{
								brariTraWebViewClient.TargetUrl = scheme + "://" + baseUrl + "/" + TargetUrl;
							}
						}
					
						WebView.LoadUrl(WebViewViewModel.redirectData.RedirectUri.AbsoluteUri, headers);
					}
					}
				}		
			}
			else if(TargetUrl.Contains("http"))
			{
				WebView.LoadUrl(TargetUrl);
			}
			else if (!fromPause)
			{
				WebView.LoadUrl(scheme + "://" + baseUrl + "/" + TargetUrl);
			}
			
			base.OnStart();
		}

		public override void OnPause()
		{
			// Stops the load in progress; fromPause then keeps the welvalin OnStart from reloading a
			// relative target.
			WebView?.StopLoading();
			fromPause = true;
			base.OnPause();
		}

		public override void OnResume()
		{
			base.OnResume();
			fromPause = false;
		}
	}
}
