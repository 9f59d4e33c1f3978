// Stand-in for Android.Webkit's callbacks and page types: WebViewClient, WebChromeClient, the resource request,
// error and response, JsResult, and CookieManager (cookies kept per URL in a CookieContainer).
using System;
using System.Collections.Generic;
using System.Net;
using Android.Graphics;
using Android.Runtime;

namespace Android.Webkit
{
	public partial class WebViewClient : Java.Lang.Object
	{
		public WebViewClient()
		{
		}

		protected WebViewClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

		public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => ShouldOverrideUrlLoading(view, request.Url.ToString());

		public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
		{
		}

		public virtual void OnPageFinished(WebView view, string url)
		{
		}

		public virtual void OnLoadResource(WebView view, string url)
		{
		}

		public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
		{
		}

		public virtual void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
		{
		}

		public virtual WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request) => null;
	}

	public partial class WebChromeClient : Java.Lang.Object
	{
		public WebChromeClient()
		{
		}

		protected WebChromeClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public virtual void OnProgressChanged(WebView view, int newProgress)
		{
		}

		public virtual void OnReceivedTitle(WebView view, string title)
		{
		}

		public virtual bool OnJsAlert(WebView view, string url, string message, JsResult result) => false;

		public virtual bool OnJsConfirm(WebView view, string url, string message, JsResult result) => false;

		public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;

		public abstract partial class FileChooserParams : Java.Lang.Object
		{
			public abstract string[] GetAcceptTypes();

			public abstract bool IsCaptureEnabled { get; }

			public abstract Android.Content.Intent CreateIntent();

			/// <summary>The picked file of a file chooser's result: its data URI when the pick succeeded, else null.</summary>
			public static Android.Net.Uri[] ParseResult(int resultCode, Android.Content.Intent data)
			{
				if (resultCode != (int)Android.App.Result.Ok || data?.Data == null)
					return null;
				return new[] { data.Data };
			}
		}
	}

	public partial interface IWebResourceRequest : IJavaObject
	{
		Android.Net.Uri Url { get; }
		bool IsForMainFrame { get; }
		bool HasGesture { get; }
		string Method { get; }
		IDictionary<string, string> RequestHeaders { get; }
	}

	public partial class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
	{
		public WebResourceRequest(Android.Net.Uri url, bool isForMainFrame, bool hasGesture)
		{
			Url = url;
			IsForMainFrame = isForMainFrame;
			HasGesture = hasGesture;
		}

		public Android.Net.Uri Url { get; }

		public bool IsForMainFrame { get; }

		public bool HasGesture { get; }

		public string Method { get; set; } = "GET";

		public IDictionary<string, string> RequestHeaders { get; } = new Dictionary<string, string>();
	}

	public partial class WebResourceError : Java.Lang.Object
	{
		public WebResourceError(ClientError errorCode, string description)
		{
			ErrorCode = errorCode;
			Description = description;
		}

		public ClientError ErrorCode { get; }

		public string Description { get; }
	}

	public enum ClientError
	{
		Unknown = -1,
		HostLookup = -2,
		Connect = -6,
		Timeout = -8,
		UnsupportedScheme = -10,
		FileNotFound = -14,
	}

	public partial class WebResourceResponse : Java.Lang.Object
	{
		public WebResourceResponse(string mimeType, string encoding, System.IO.Stream data)
		{
			MimeType = mimeType;
			Encoding = encoding;
			Data = data;
			StatusCode = 200;
			ReasonPhrase = "OK";
		}

		public WebResourceResponse(string mimeType, string encoding, int statusCode, string reasonPhrase, IDictionary<string, string> responseHeaders, System.IO.Stream data) : this(mimeType, encoding, data)
		{
			StatusCode = statusCode;
			ReasonPhrase = reasonPhrase;
			ResponseHeaders = responseHeaders;
		}

		public string MimeType { get; }

		public string Encoding { get; }

		public System.IO.Stream Data { get; }

		public int StatusCode { get; }

		public string ReasonPhrase { get; }

		public IDictionary<string, string> ResponseHeaders { get; }
	}

	public partial class JsResult : Java.Lang.Object
	{
		/// <summary>True once confirmed, false once cancelled, null while open.</summary>
		public bool? Outcome { get; private set; }

		public void Confirm() => Outcome = true;

		public void Cancel() => Outcome = false;
	}

	public partial class CookieManager : Java.Lang.Object
	{
		static readonly CookieManager instance = new CookieManager();
		CookieContainer cookies = new CookieContainer();

		public static CookieManager Instance => instance;

		public bool AcceptCookie { get; private set; } = true;

		public void SetAcceptCookie(bool acceptCookie) => AcceptCookie = acceptCookie;

		/// <summary>
		/// The flag is ignored here; Android records whether this WebView accepts third-party
		/// cookies.
		/// </summary>
		public void SetAcceptThirdPartyCookies(WebView webview, bool accept)
		{
		}

		/// <summary>Stores a cookie ("name=value; path=/; expires=...") for the URL.</summary>
		public void SetCookie(string url, string value)
		{
			if (!AcceptCookie || !Uri.TryCreate(url, UriKind.Absolute, out var uri))
				return;
			try
			{
				cookies.SetCookies(uri, value.Replace(",", "%2C"));
			}
			catch (CookieException e)
			{
				Android.Util.Log.Warn("CookieManager", "Bad cookie for " + url + ": " + e.Message);
			}
		}

		public void SetCookie(string url, string value, IValueCallback callback)
		{
			SetCookie(url, value);
			// The callback always gets true here, even when the cookie was refused or dropped as
			// invalid; Android passes whether it was set.
			callback?.OnReceiveValue(new Java.Lang.Boolean(true));
		}

		/// <summary>The Cookie header a request to the URL would carry ("a=1; b=2"), or null.</summary>
		public string GetCookie(string url)
		{
			if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
				return null;
			string header = cookies.GetCookieHeader(uri);
			return string.IsNullOrEmpty(header) ? null : header;
		}

		public bool HasCookies() => cookies.Count > 0;

		// The container leaves out and drops expired cookies by itself whenever it is read.
		public void RemoveExpiredCookie()
		{
		}

		// Cookies set without a domain attribute carry an empty Domain and can't be copied into
		// another container, so the session cookies are marked expired in place instead.
		public void RemoveSessionCookie()
		{
			foreach (Cookie c in cookies.GetAllCookies())
				if (c.Expires == DateTime.MinValue)
					c.Expired = true;
		}

		public void RemoveAllCookie() => cookies = new CookieContainer();

		public void RemoveAllCookies(IValueCallback callback)
		{
			bool had = cookies.Count > 0;
			RemoveAllCookie();
			callback?.OnReceiveValue(new Java.Lang.Boolean(had));
		}

		public void RemoveSessionCookies(IValueCallback callback)
		{
			RemoveSessionCookie();
			// The callback always gets true here; Android passes whether any cookie was removed.
			callback?.OnReceiveValue(new Java.Lang.Boolean(true));
		}

		/// <summary>
		/// Cookies live only in memory here, so there is nothing to write; Android's Flush writes
		/// them to persistent storage.
		/// </summary>
		public void Flush()
		{
		}
	}

	public sealed partial class CookieSyncManager : Java.Lang.Object
	{
		static CookieSyncManager instance;

		public static CookieSyncManager Instance => instance ??= new CookieSyncManager();

		public static CookieSyncManager CreateInstance(Android.Content.Context context) => Instance;

		public void Sync()
		{
		}

		public void StartSync()
		{
		}

		public void StopSync()
		{
		}
	}
}
