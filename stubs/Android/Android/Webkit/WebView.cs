// Stand-in for Android.Webkit.WebView: fetches the pages it loads over HTTP with the CookieManager's cookies (and
// stores the cookies of the answers back), offers redirects and link taps to its WebViewClient first, keeps its
// history, the page's source and title, settings and JavaScript interfaces, and calls its WebViewClient/WebChromeClient
// back as a page starts, fails and finishes. Nothing is rendered. A shown page is parsed once into a DOM with its
// scripts run (the served AngleSharp.Js: AngleSharp's DOM with the Jint interpreter), a JSON or plain-text answer
// inside <pre> as the browser shows it; the host prints and types into that one document. `javascript:` addresses and
// EvaluateJavascript run against it (the callback gets the value as JSON, "null" when the script fails); an added
// interface is window.<name>, its [JavascriptInterface] methods called with Java.Lang.String arguments off the UI
// thread; alert() goes to WebChromeClient.OnJsAlert; a form's submit() posts it as a tapped button does. A few lines
// of glue add what AngleSharp lacks: innerText (the text content), a named form as a property of document, and images
// complete at once (none is fetched or drawn).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Scripting;
using Jint;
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
		int index = -1;
		// Counts the loads begun: a load's late steps do nothing once a newer one has begun.
		int loads;
		static readonly HttpClient http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false }) { Timeout = TimeSpan.FromSeconds(20) };
		static readonly JsScriptingService scripting = new JsScriptingService();
		IBrowsingContext browsing;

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

		public WebSettings Settings { get; } = new WebSettings();

		public WebViewClient WebViewClient { get; private set; }

		public WebChromeClient WebChromeClient { get; private set; }

		public string Url => index >= 0 ? history[index] : null;

		public string OriginalUrl => Url;

		public string Title { get; set; }

		public int Progress { get; private set; }

		/// <summary>The page's source: the data of the last LoadData/LoadDataWithBaseURL or the body of the fetched page.</summary>
		public string Data { get; private set; }

		public string DataMimeType { get; private set; }

		/// <summary>The shown page's document, parsed once with its scripts run: what the person sees, types into and the scripts read.</summary>
		public IDocument Document { get; private set; }

		public IReadOnlyDictionary<string, Java.Lang.Object> JavascriptInterfaces => javascriptInterfaces;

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
			Load(url, additionalHttpHeaders, null, true);
		}

		public void LoadData(string data, string mimeType, string encoding) => Show("data:" + mimeType + "," + data, encoding == "base64" ? System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(data)) : data, mimeType);

		public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) => Show(baseUrl ?? "about:blank", data, mimeType);

		/// <summary>A navigation from the page: a link tapped (the client may take it over, else it loads) or a form posted (as on Android, a post is not offered to the client).</summary>
		public bool Navigate(string url, byte[] postData = null)
		{
			if (postData == null && Offered(url))
				return false;
			Load(url, null, postData, true);
			return true;
		}

		bool Offered(string url) => WebViewClient != null && WebViewClient.ShouldOverrideUrlLoading(this, new WebResourceRequest(Android.Net.Uri.Parse(url), true, true));

		void Show(string url, string data, string mimeType) => Begin(url, load => Commit(load, url, true, data, mimeType));

		// As on Android, the page callbacks come later from the UI thread's queue, never from inside the load call:
		// a load begins, and unless a newer one has begun by then, the page starts and the load goes on.
		void Begin(string url, Action<int> started)
		{
			int load = ++loads;
			Progress = 0;
			Android.OS.Handler.PostToMain(() =>
			{
				if (load != loads)
					return;
				WebViewClient?.OnPageStarted(this, url, null);
				started(load);
			}, 0);
		}

		// The page is fetched off the UI thread, and each redirect is offered to the client before it is followed.
		void Load(string url, IDictionary<string, string> headers, byte[] postData, bool push) => Begin(url, load =>
		{
			if (url == "about:blank")
			{
				Commit(load, url, push, "", "text/html");
				return;
			}
			var request = new WebResourceRequest(Android.Net.Uri.Parse(url), true, false);
			if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				WebViewClient?.OnReceivedError(this, request, new WebResourceError(ClientError.UnsupportedScheme, "net::ERR_UNKNOWN_URL_SCHEME"));
				Commit(load, url, push, null, null);
				return;
			}
			var message = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			message.Headers.TryAddWithoutValidation("User-Agent", Settings.UserAgentString);
			if (CookieManager.Instance.GetCookie(url) is string cookie)
				message.Headers.TryAddWithoutValidation("Cookie", cookie);
			foreach (var header in headers ?? new Dictionary<string, string>())
				message.Headers.TryAddWithoutValidation(header.Key, header.Value);
			if (postData != null)
				message.Content = new ByteArrayContent(postData) { Headers = { { "Content-Type", "application/x-www-form-urlencoded" } } };
			Task.Run(async () =>
			{
				try
				{
					var response = await http.SendAsync(message);
					string body = await response.Content.ReadAsStringAsync();
					Android.OS.Handler.PostToMain(() => Answered(load, url, push, request, response, body), 0);
				}
				catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
				{
					Android.OS.Handler.PostToMain(() =>
					{
						if (load != loads)
							return;
						WebViewClient?.OnReceivedError(this, request, new WebResourceError(ClientError.Connect, e.Message));
						Commit(load, url, push, null, null);
					}, 0);
				}
			});
		});

		void Answered(int load, string url, bool push, IWebResourceRequest request, HttpResponseMessage response, string body)
		{
			if (load != loads)
				return;
			if (response.Headers.TryGetValues("Set-Cookie", out var cookies))
				foreach (string cookie in cookies)
					CookieManager.Instance.SetCookie(url, cookie);
			int status = (int)response.StatusCode;
			if (status >= 300 && status < 400 && response.Headers.Location != null)
			{
				string target = new Uri(new Uri(url), response.Headers.Location).AbsoluteUri;
				if (!Offered(target))
					Load(target, null, null, push);
				return;
			}
			if (status >= 400)
				WebViewClient?.OnReceivedHttpError(this, request, new WebResourceResponse(response.Content.Headers.ContentType?.MediaType, "utf-8", status, response.ReasonPhrase, response.Headers.ToDictionary(h => h.Key, h => h.Value.First()), null));
			Commit(load, url, push, body, response.Content.Headers.ContentType?.MediaType);
		}

		// The page is shown: it takes its place in the history, then the page finishes (a turn of the queue later).
		void Commit(int load, string url, bool push, string data, string mimeType)
		{
			if (push)
			{
				if (index < history.Count - 1)
					history.RemoveRange(index + 1, history.Count - index - 1);
				history.Add(url);
				index = history.Count - 1;
			}
			else if (index >= 0)
				history[index] = url;
			Data = data;
			DataMimeType = mimeType;
			Document = data == null ? null : Parse(url, mimeType?.Contains("html") != false ? data : "<html><head></head><body><pre>" + System.Net.WebUtility.HtmlEncode(data) + "</pre></body></html>");
			Title = string.IsNullOrEmpty(Document?.Title) ? url : Document.Title;
			WebChromeClient?.OnReceivedTitle(this, Title);
			Android.OS.Handler.PostToMain(() =>
			{
				if (load != loads)
					return;
				Progress = 100;
				WebChromeClient?.OnProgressChanged(this, 100);
				WebViewClient?.OnPageFinished(this, url);
			}, 0);
		}

		public void Reload()
		{
			if (Url != null)
				Load(Url, null, null, false);
		}

		// The load in progress is dropped.
		public void StopLoading() => loads++;

		public bool CanGoBack() => index > 0;

		public bool CanGoForward() => index < history.Count - 1;

		public void GoBack()
		{
			if (!CanGoBack())
				return;
			index--;
			Load(history[index], null, null, false);
		}

		public void GoForward()
		{
			if (!CanGoForward())
				return;
			index++;
			Load(history[index], null, null, false);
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
			loads++;
			history.Clear();
			index = -1;
		}

		// The script runs a turn of the UI thread's queue later, against the page shown then; its value comes back as JSON.
		public void EvaluateJavascript(string script, IValueCallback resultCallback) => Android.OS.Handler.PostToMain(() =>
		{
			string json = "null";
			if (Document != null)
			{
				var engine = scripting.GetOrCreateJint(Document);
				try
				{
					var value = new Jint.Native.Json.JsonSerializer(engine).Serialize(engine.Evaluate(script));
					json = value.IsString() ? value.ToString() : "null";
				}
				catch (Exception)
				{
				}
			}
			resultCallback?.OnReceiveValue(new Java.Lang.String(json));
		}, 0);

		// The page is parsed (off the UI thread, where its scripts run): as it begins, the window gets the glue, alert() and the
		// interfaces; once it is parsed, its named forms are properties of document.
		IDocument Parse(string url, string html)
		{
			if (browsing == null)
			{
				browsing = BrowsingContext.New(Configuration.Default.With(scripting).With(new Submitter(this)));
				var parser = browsing.GetService<AngleSharp.Html.Parser.IHtmlParser>();
				parser.AddEventListener(EventNames.Parsing, (sender, e) => Prepare(scripting.GetOrCreateJint(((AngleSharp.Html.Dom.Events.HtmlParseEvent)e).Document)));
				parser.AddEventListener(EventNames.Parsed, (sender, e) => scripting.GetOrCreateJint(((AngleSharp.Html.Dom.Events.HtmlParseEvent)e).Document)
					.Execute("for (var i = 0; i < document.forms.length; i++) if (document.forms[i].name) document[document.forms[i].name] = document.forms[i];"));
			}
			return Task.Run(() => browsing.OpenAsync(request => request.Content(html).Address(url.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? url : "about:blank"))).Result;
		}

		void Prepare(Jint.Engine engine)
		{
			engine.Execute("Object.defineProperty(HTMLElement.prototype, 'innerText', { get: function () { return this.textContent; }, set: function (v) { this.textContent = v; } });"
				+ "Object.defineProperty(HTMLImageElement.prototype, 'complete', { get: function () { return true; } });");
			string url = Url;
			engine.SetValue("alert", new Action<string>(message => Android.OS.Handler.PostToMain(() => WebChromeClient?.OnJsAlert(this, url, message, new JsResult()), 0)));
			foreach (var added in javascriptInterfaces)
			{
				var bridge = new Jint.Native.JsObject(engine);
				foreach (var method in added.Value.GetType().GetMethods().Where(m => m.IsDefined(typeof(JavascriptInterfaceAttribute), true)))
					bridge.Set(method.Name, new Jint.Runtime.Interop.ClrFunction(engine, method.Name, (self, arguments) =>
					{
						var values = method.GetParameters().Select((parameter, i) => i < arguments.Length && !arguments[i].IsNull() && !arguments[i].IsUndefined() ? new Java.Lang.String(arguments[i].ToString()) : null).ToArray<object>();
						return Jint.Native.JsValue.FromObject(engine, Task.Run(() => method.Invoke(added.Value, values)).Result);
					}));
				engine.SetValue(added.Key, bridge);
			}
		}

		// A form is sent as a tapped link goes: a GET form is a navigation offered to the client, a POST form is posted.
		void Submit(AngleSharp.Io.DocumentRequest request)
		{
			byte[] body = null;
			if (request.Method == AngleSharp.Io.HttpMethod.Post)
			{
				var bytes = new System.IO.MemoryStream();
				request.Body.CopyTo(bytes);
				body = bytes.ToArray();
			}
			Android.OS.Handler.PostToMain(() => Navigate(request.Target.Href, body), 0);
		}

		// What a page's forms and scripts navigate by.
		sealed class Submitter : AngleSharp.Browser.INavigationHandler
		{
			readonly WebView web;

			public Submitter(WebView web) => this.web = web;

			public bool SupportsProtocol(string protocol) => protocol is "http" or "https";

			public Task<IDocument> NavigateAsync(AngleSharp.Io.DocumentRequest request, CancellationToken cancel)
			{
				web.Submit(request);
				return Task.FromResult<IDocument>(null);
			}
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
