// Stand-in for Android.Webkit.WebView: keeps the URL or data it loads, its history, settings, JavaScript
// interfaces and the scripts it is asked to run, and calls its WebViewClient/WebChromeClient back as a page
// starts and finishes. No page is fetched or rendered; scripts run through ScriptEvaluator if the host sets one.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Webkit
{
	public partial class WebView : AbsoluteLayout
	{
		readonly List<string> history = new List<string>();
		readonly Dictionary<string, Java.Lang.Object> javascriptInterfaces = new Dictionary<string, Java.Lang.Object>();
		readonly List<string> scripts = new List<string>();
		int index = -1;

		public WebView(Context context) : base(context)
		{
		}

		public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public WebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs)
		{
		}

		protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>Runs a script for EvaluateJavascript (the host's page engine, if any); without one a script's
		/// value is "null", as for a page whose script returns nothing.</summary>
		public static Func<WebView, string, string> ScriptEvaluator { get; set; }

		public WebSettings Settings { get; } = new WebSettings();

		public WebViewClient WebViewClient { get; private set; }

		public WebChromeClient WebChromeClient { get; private set; }

		public string Url => index >= 0 ? history[index] : null;

		public string OriginalUrl => Url;

		public string Title { get; set; }

		public int Progress { get; private set; }

		/// <summary>The data of the last LoadData/LoadDataWithBaseURL (null after a LoadUrl).</summary>
		public string Data { get; private set; }

		public string DataMimeType { get; private set; }

		public IDictionary<string, string> LastHeaders { get; private set; }

		public IReadOnlyDictionary<string, Java.Lang.Object> JavascriptInterfaces => javascriptInterfaces;

		/// <summary>Every script given to EvaluateJavascript or loaded as a javascript: URL.</summary>
		public IReadOnlyList<string> Scripts => scripts;

		public IReadOnlyList<string> History => history;

		public float Scale => 1f;

		public int InitialScale { get; private set; }

		public void SetInitialScale(int scaleInPercent) => InitialScale = scaleInPercent;

		public void SetWebViewClient(WebViewClient client) => WebViewClient = client;

		public void SetWebChromeClient(WebChromeClient client) => WebChromeClient = client;

		public void AddJavascriptInterface(Java.Lang.Object @object, string name) => javascriptInterfaces[name] = @object;

		public void RemoveJavascriptInterface(string name) => javascriptInterfaces.Remove(name);

		public virtual void LoadUrl(string url) => LoadUrl(url, null);

		public virtual void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders)
		{
			// As on Android, a null address loads nothing.
			if (url == null)
				return;
			if (url != null && url.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
			{
				EvaluateJavascript(url.Substring(11), null);
				return;
			}
			LastHeaders = additionalHttpHeaders;
			Data = null;
			Open(url, true);
		}

		public void LoadData(string data, string mimeType, string encoding)
		{
			Data = data;
			DataMimeType = mimeType;
			Open("data:" + mimeType + "," + data, true);
		}

		public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
		{
			Data = data;
			DataMimeType = mimeType;
			Open(baseUrl ?? "about:blank", true);
		}

		/// <summary>A navigation from the page (a link tapped): the client may take it over, else it loads.</summary>
		public bool Navigate(string url)
		{
			if (WebViewClient != null)
			{
				var request = new WebResourceRequest(Android.Net.Uri.Parse(url), true, true);
				if (WebViewClient.ShouldOverrideUrlLoading(this, request))
					return false;
			}
			Data = null;
			Open(url, true);
			return true;
		}

		void Open(string url, bool push)
		{
			if (push)
			{
				if (index < history.Count - 1)
					history.RemoveRange(index + 1, history.Count - index - 1);
				history.Add(url);
				index = history.Count - 1;
			}
			Progress = 0;
			// As on Android, the page callbacks come later from the UI thread's queue, never
			// from inside the load call.
			Android.OS.Handler.PostToMain(() =>
			{
				if (Url != url)
					return;
				WebViewClient?.OnPageStarted(this, url, null);
				Android.OS.Handler.PostToMain(() =>
				{
					if (Url != url)
						return;
					Progress = 100;
					WebChromeClient?.OnProgressChanged(this, 100);
					WebViewClient?.OnPageFinished(this, url);
				}, 0);
			}, 0);
		}

		public void Reload()
		{
			if (Url != null)
				Open(Url, false);
		}

		public void StopLoading()
		{
		}

		public bool CanGoBack() => index > 0;

		public bool CanGoForward() => index < history.Count - 1;

		public void GoBack()
		{
			if (!CanGoBack())
				return;
			index--;
			Open(history[index], false);
		}

		public void GoForward()
		{
			if (!CanGoForward())
				return;
			index++;
			Open(history[index], false);
		}

		public void ClearHistory()
		{
			if (index >= 0)
			{
				string current = history[index];
				history.Clear();
				history.Add(current);
				index = 0;
			}
		}

		public void ClearCache(bool includeDiskFiles)
		{
		}

		public void ClearFormData()
		{
		}

		public void OnPause()
		{
		}

		public void OnResume()
		{
		}

		public void PauseTimers()
		{
		}

		public void ResumeTimers()
		{
		}

		public void Destroy()
		{
			history.Clear();
			index = -1;
		}

		public void EvaluateJavascript(string script, IValueCallback resultCallback)
		{
			scripts.Add(script);
			string value = ScriptEvaluator?.Invoke(this, script) ?? "null";
			if (resultCallback != null)
				Android.OS.Handler.PostToMain(() => resultCallback.OnReceiveValue(new Java.Lang.String(value)), 0);
		}

		public static void SetWebContentsDebuggingEnabled(bool enabled)
		{
		}
	}

	public partial interface IValueCallback : IJavaObject
	{
		void OnReceiveValue(Java.Lang.Object value);
	}

	public partial class WebSettings : Java.Lang.Object
	{
		public bool JavaScriptEnabled { get; set; }
		public CacheModes CacheMode { get; set; } = CacheModes.Default;
		public bool UseWideViewPort { get; set; }
		public bool LoadWithOverviewMode { get; set; }
		public bool DisplayZoomControls { get; set; } = true;
		public bool BuiltInZoomControls { get; set; }
		public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 10; K) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome/114.0.0.0 Mobile Safari/537.36";
		public MixedContentHandling MixedContentMode { get; set; } = MixedContentHandling.NeverAllow;
		public bool LoadsImagesAutomatically { get; set; } = true;
		public bool DomStorageEnabled { get; set; }
		public bool AllowUniversalAccessFromFileURLs { get; set; }
		public bool AllowFileAccessFromFileURLs { get; set; }
		public bool AllowContentAccess { get; set; } = true;
		public bool AllowFileAccess { get; set; } = true;
		public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
		public bool MediaPlaybackRequiresUserGesture { get; set; } = true;
		public bool AppCacheEnabled { get; private set; }
		public bool SupportZoom { get; private set; } = true;
		public bool DatabaseEnabled { get; set; }
		public int TextZoom { get; set; } = 100;

		public void SetSupportZoom(bool support) => SupportZoom = support;

		public static string GetDefaultUserAgent(Context context) => new WebSettings().UserAgentString;

		public void SetAppCacheEnabled(bool flag) => AppCacheEnabled = flag;
	}

	public enum CacheModes
	{
		Default = -1,
		Normal = 0,
		CacheElseNetwork = 1,
		NoCache = 2,
		CacheOnly = 3,
	}

	public enum MixedContentHandling
	{
		AlwaysAllow = 0,
		NeverAllow = 1,
		CompatibilityMode = 2,
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed partial class JavascriptInterfaceAttribute : Attribute
	{
	}
}
