/*
 * Hosts a WebView under a toolbar that has a title, a back/close image button and a right text
 * button, plus a loading spinner and optional pull-to-refresh. OnCreateView inflates the layout
 * once and caches it, then configures the WebView and a BrariTraWebViewClient whose callbacks
 * drive the spinner, the back-button icon and closing. OnResume and OnPause attach and detach the
 * click, layout and refresh handlers, and a resume after a pause reloads the page. Back goes
 * through the post-login check and web history before CloseCallback. The static scheme and baseUrl
 * are shared by all instances for building URLs from relative paths.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Java.Security;
using NorviVio.Activities.Start;
using NorviVio.Platform.Controls;
using NorviVio.Platform.Enumerations;
using NorviVio.WebViewClients;
using TelmeZo;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using TelmeZo.ViewModels.Braritra;
using NGraphics;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Enumerations;
using static AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout;
using static Android.Views.View;
using static Android.Webkit.WebView;
using Rect = Android.Graphics.Rect;

namespace NorviVio.Fragments.Web
{
	public class BrariTraBaseWebFragment : AndroidX.Fragment.App.Fragment, IOnClickListener, IWebView, ViewTreeObserver.IOnScrollChangedListener
	{
		public bool IsSecciActive { get; set; }

		/// <summary>
		/// Signature of CloseCallback, which runs when the fragment closes from the right button or
		/// runs out of web history.
		/// </summary>
		public delegate void CloseFunction();

		public static string baseUrl;
		public static string scheme;

		BrariTraWebViewViewModel viewModel;
		/// <summary>
		/// Created lazily on first read, so configureWebView and BackBtn_Click share the same
		/// instance.
		/// </summary>
		public BrariTraWebViewViewModel ViewModel { 
			get
			{
				if(viewModel == null)
				{
					viewModel = new BrariTraWebViewViewModel();
				}
				return viewModel;
			}
			set 
			{
				
			}
		}


		public int AnimationResourceEnter { get; set; }
		public int AnimationResourceExit { get; set; }
		public int AnimationResourcePopEnter { get; set; }
		public int AnimationResourcePopExit { get; set; }

		public View ContainerView { get; set; }

		/// <summary>
		/// Bottom of the visible display frame, captured when the view is created.
		/// TreeObserver_GlobalLayout compares against it to detect the keyboard.
		/// </summary>
		public int OriginalFrameDimensionsBottom { get; set; }

		public ViewGroup.LayoutParams OriginalLayoutParams { get; set; }

		public int HeightOffset { get; set; }

		public bool KeyboardShown { get; set; }

		/// <summary>
		/// Read when the view is first created (SwipeRefresh.Enabled) and on every pause and resume
		/// to add or remove the refresh handler, so set it before the fragment is shown.
		/// </summary>
		public bool CanSwipeToRefresh;

		public AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout SwipeRefresh;

		public BrariTraWebViewClient brariTraWebViewClient;

		private BrariTraLoadingSpinner loadingView;

		protected string url;

		public RelativeLayout WebViewContainer { get; set; }
		public TextView PageTitleTextView;
		private ImageButton CloseImageButton;
		public TextView RightToolBarTextView { get; set; }

		public StartPhoneActivity ParentAc { get; set; }

		private readonly Action closeAction;
		/// <summary>
		/// Set in OnPause; the next OnResume reloads the page and clears it.
		/// </summary>
		private bool paused;

		public WebView WebView;
		protected IDictionary<string, string> Headers;

		public string TitleText;

		/// <summary>
		/// Copied into the web client in configureWebView, so it only counts if set before the
		/// first OnCreateView.
		/// </summary>
		public bool ShouldAutoLogin;

		public string Title()
		{
			return TitleText;
		}

		public CloseFunction CloseCallback { get; set; }

		/// <summary>
		/// Also copied into the web client in configureWebView; later changes are not passed on.
		/// </summary>
		public bool CheckLogin = true;

		public bool IsFullScreen { get; set; }

		// Empty constructor is needed for fragment recreation
		public BrariTraBaseWebFragment() { }

		/// <summary>
		/// Constructor used by the Xamarin runtime when it wraps an existing Java instance.
		/// </summary>
		public BrariTraBaseWebFragment(IntPtr intPtr, JniHandleOwnership jni) : base(intPtr, jni) { }

		public BrariTraBaseWebFragment(Action closeAction) : this()
		{
			this.closeAction = closeAction;
		}

		public BrariTraBaseWebFragment(string url, Action closeAction) : this(closeAction)
		{
			this.url = url;
		}

		/// <summary>
		/// Relies on the static scheme and baseUrl already being set, because the URL is built here
		/// rather than at load time.
		/// </summary>
		public BrariTraBaseWebFragment(string targetUrl, IDictionary<string, string> headers, Action closeAction) : this(closeAction)
		{
			url = scheme + "://" + baseUrl + "/" + targetUrl;
			Headers = headers;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The view is inflated only once. Later calls, such as returning from the back stack,
			// reuse the same view and WebView without loading again.
			if (ContainerView == null)
			{
				ContainerView = inflater.Inflate(Resource.Layout.fragment_web, container, false);
				WebView = ContainerView.FindViewById<WebView>(Resource.Id.webview);
				loadingView = ContainerView.FindViewById<BrariTraLoadingSpinner>(Resource.Id.loadingView);
				loadingView.Clickable = true;
				HeightOffset = 0;
				var r = new Rect();
				
				// Captured before any keyboard appears so it serves as the full-height baseline.
				ContainerView.GetWindowVisibleDisplayFrame(r);
				OriginalFrameDimensionsBottom = r.Bottom;
				// Keyboard padding is only tracked outside phone mode.
				if(DeviceDetail.Current.Client.AppMode != TelmeZo.Infrastructure.AppMode.Phone)
				{
					ContainerView.ViewTreeObserver.GlobalLayout += TreeObserver_GlobalLayout;
				}
				OriginalLayoutParams = ContainerView.LayoutParameters;
				loadingView.Visibility = ViewStates.Gone;
				WebViewContainer = ContainerView.FindViewById<RelativeLayout>(Resource.Id.webview_main_layout);
				PageTitleTextView = ContainerView.FindViewById<TextView>(Resource.Id.tvPageTitle);
				PageTitleTextView.Text = TitleText;
				CloseImageButton = ContainerView.FindViewById<ImageButton>(Resource.Id.ivCloseToolbar);
				var svgProvider = IoCContainer.Current.Resolve<ISvgProvider>();
				var imageBitmap = svgProvider.GetSvgImage("CloseIcon", 18, 18, UnitType.Device) as BitmapImage;
				var bitmap = imageBitmap.Bitmap;
				CloseImageButton.SetImageBitmap(bitmap);
				RightToolBarTextView = ContainerView.FindViewById<TextView>(Resource.Id.tvRightButton);
				SwipeRefresh = ContainerView.FindViewById<AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout>(Resource.Id.swipe_refresh_main_container);
				SwipeRefresh.Enabled = CanSwipeToRefresh;
				SwipeRefresh.Enabled = CanSwipeToRefresh; 
				configureWebView();

				// Only constructors given a URL load here. Other callers load later through
				// WebView.
				if (!string.IsNullOrEmpty(url))
				{
					WebView.LoadUrl(url, Headers);
				}
			}
			return ContainerView;
		}

		public override void OnPause()
		{
			paused = true;
			// The null check covers a pause before OnCreateView has found the buttons.
			if (CloseImageButton != null && RightToolBarTextView != null)
			{
				if (DeviceDetail.Current.Client.AppMode != TelmeZo.Infrastructure.AppMode.Phone)
				{
					ContainerView.ViewTreeObserver.GlobalLayout -= TreeObserver_GlobalLayout;
				}
				CloseImageButton.SetOnClickListener(null);
				RightToolBarTextView.SetOnClickListener(null);
			}

			// Mirrors OnResume, which adds the handler only under the same flag.
			if (CanSwipeToRefresh)
			{
				SwipeRefresh.Refresh -= SwipeRefreshCallback;
			}
			
			base.OnPause();
		}

		public override void OnResume()
		{
			base.OnResume();
			// Refreshed on each resume. UpdateBack and the toolbar setters do nothing while it is
			// null.
			ParentAc = Activity as StartPhoneActivity;
			brariTraWebViewClient.ReaderCalled = false;
			RightToolBarTextView.SetOnClickListener(this);
			CloseImageButton.SetOnClickListener(this);
			if (DeviceDetail.Current.Client.AppMode != TelmeZo.Infrastructure.AppMode.Phone)
			{
				// OnCreateView already subscribed, so removing first keeps a single subscription
				// after the first resume.
				ContainerView.ViewTreeObserver.GlobalLayout -= TreeObserver_GlobalLayout;
				ContainerView.ViewTreeObserver.GlobalLayout += TreeObserver_GlobalLayout;
			}
			if(TitleText == "My Account")
			{
				Analytics.TrackScreenName(TitleText);
			}
			
	  
			// The first resume does not reload; only a resume that follows OnPause does.
			if (paused)
			{
				paused = false;
				WebView.Reload();
			}

			if (CanSwipeToRefresh && WebView != null && SwipeRefresh != null)
			{
				SwipeRefresh.Refresh += SwipeRefreshCallback;
				WebView.ViewTreeObserver.AddOnScrollChangedListener(this);
			}
		}
		/// <summary>
		/// Runs for the right text button: clears history, calls CloseCallback without a null
		/// check, then pops the fragments.
		/// </summary>
		void CloseButton_Click()
		{
			WebView.ClearHistory();
			CloseCallback();
			ParentAc?.PopBraritraFragments();
		}

		/// <summary>
		/// Detaches the WebView's children and destroys it before syncing the session's application
		/// cookies.
		/// </summary>
		public override void OnDestroy()
		{
			(WebView as ViewGroup)?.RemoveAllViews();
			WebView?.Destroy();
			ClientSession.Current?.UpdateApplicationCookies(serializeFirst: false);
			base.OnDestroy();
		}

		void SwipeRefreshCallback(Object sender, EventArgs e)
		{
			// perfrom refreh function for webview
			WebView.Reload();
		}

		/// <summary>
		/// The checks run in order. A post-login page pops the fragments. With history, a right
		/// label of "1/3" also pops; otherwise the spinner is shown and the WebView goes back one
		/// page. With no history, CloseCallback runs if set.
		/// </summary>
		private void BackBtn_Click()
		{
			if (ViewModel.IsPostLoginPage(this.WebView.Url, true))
			{
				ParentAc.PopBraritraFragments();
				return;
			}

			if (WebView.CanGoBack())
			{
				if (RightToolBarTextView.Text == "1/3") 
				{
					ParentAc.PopBraritraFragments();
					return;
				}
				else
				{
					brariTraWebViewClient?.PageLoad();
					WebView.GoBack();
					return;
				}
			}

			// CloseCallback is called whenever there's no more WebView screen to go back to.
			if (CloseCallback != null)
			{
				WebView.ClearHistory();
				CloseCallback();
			}
		}

		/// <summary>
		/// Must run after WebView and loadingView are found and before any LoadUrl, because the
		/// client's callbacks use loadingView, SwipeRefresh and CloseImageButton. The user agent
		/// gains a suffix such as " DeviceType (Xamarin.Android.Tablet)".
		/// </summary>
		void configureWebView()
		{

			var appMode = DeviceDetail.Current.Client.AppMode == (AppMode.Phone) ? "Mobile" : "Tablet";
			var ua = WebView.Settings;

			ua.UserAgentString += " DeviceType (Xamarin.Android." + appMode + ")";
			WebView.Settings.JavaScriptEnabled = true;
			WebView.Settings.DomStorageEnabled = true;
			// CacheElseNetwork serves cached resources even when expired and goes to the network
			// only on a cache miss.
			WebView.Settings.CacheMode = CacheModes.CacheElseNetwork;
			brariTraWebViewClient = new BrariTraWebViewClient();
			brariTraWebViewClient.ShouldAutoLogin = ShouldAutoLogin;
			brariTraWebViewClient.ParentFragment = this;
			brariTraWebViewClient.PageLoad = new BrariTraWebViewClient.PageLoading(() =>
			{
				// The guard keeps repeated PageLoad calls from restarting the animation.
				if (loadingView.Visibility != ViewStates.Visible)
				{
					loadingView.Visibility = ViewStates.Visible;
					loadingView.ForceAnimation();
				}
			});
			brariTraWebViewClient.CheckLogin = CheckLogin;
			brariTraWebViewClient.PageFinish = new BrariTraWebViewClient.PageFinished(() =>
			{
				loadingView.Visibility = ViewStates.Gone;
				loadingView.StopAnimation();
				SwipeRefresh.Refreshing = false;
			});
			brariTraWebViewClient.UpdateBtnState = new BrariTraWebViewClient.UpdateParent(UpdateBack);
			// CallOnClick goes through OnClick to BackBtn_Click, but only while OnResume's
			// listener is attached. While paused the listener is null and the call does nothing.
			brariTraWebViewClient.CloseParent = new BrariTraWebViewClient.ShouldClose(() =>
			{
				CloseImageButton.CallOnClick();
			});

			brariTraWebViewClient.ParentAc = Activity as StartPhoneActivity;
			brariTraWebViewClient.parentWebView = WebView;
			brariTraWebViewClient.ViewModel = ViewModel;

			WebView.SetWebViewClient(brariTraWebViewClient);
			CookieManager.Instance.SetAcceptCookie(true);
		}

		public void NavigateBack()
		{
			BackBtn_Click();
		}

		/// <summary>
		/// True only when the WebView has history and the client's workflow is not complete. Any
		/// exception, such as WebView still null, yields false.
		/// </summary>
		public bool HasHistoricNav()
		{
			try
			{
				return WebView.CanGoBack() && !brariTraWebViewClient.WorkFlowComplete;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// For example, a baseline bottom of 1920 and a current bottom of 1100 give 820 px of
		/// bottom padding. Padding is reset to zero only once after the frame returns, thanks to
		/// KeyboardShown.
		/// </summary>
		void TreeObserver_GlobalLayout(object sender, EventArgs e)
		{
			Rect r = new Rect();
			ContainerView.GetWindowVisibleDisplayFrame(r);
			var heightDifference = OriginalFrameDimensionsBottom - r.Bottom;

			if (OriginalFrameDimensionsBottom > r.Bottom)
			{
				KeyboardShown = true;
				WebViewContainer.SetPadding(0,0,0,heightDifference);
				// This means there's a keyboard, since the frame height will differ and cover most of the screen.
				// Well, there's also the possibility of some minimized windows and non-full screen, but we're single-activity with a bunch of full screen fragments.
				// There may be a better way to do this, but this was by far the quickest.
			}
			else if(KeyboardShown)
			{
				KeyboardShown = false;
				WebViewContainer.SetPadding(0, 0, 0, 0);
			}
		}

		public void OnScrollChanged()
		{

		}

		/// <summary>
		/// Called by the web client and marshalled to the UI thread. Back and Close swap the icon;
		/// Hidden uses Invisible, so the button keeps its space in the toolbar.
		/// </summary>
		public void UpdateBack(BackButtonState backButtonState)
		{
			ParentAc?.RunOnUiThread(() =>
			{
				switch (backButtonState)
				{
					case BackButtonState.Back:
						var svgProvider = IoCContainer.Current.Resolve<ISvgProvider>();
						var imageBitmap = svgProvider.GetSvgImage("BackIconWhite", 18, 18, UnitType.Device) as BitmapImage;
						var bitmap = imageBitmap.Bitmap;
						CloseImageButton.SetImageBitmap(bitmap);
						CloseImageButton.Visibility = ViewStates.Visible;
						break;
					case BackButtonState.Close:
						svgProvider = IoCContainer.Current.Resolve<ISvgProvider>();
						imageBitmap = svgProvider.GetSvgImage("CloseIcon", 18, 18, UnitType.Device) as BitmapImage;
						bitmap = imageBitmap.Bitmap;
						CloseImageButton.SetImageBitmap(bitmap);
						CloseImageButton.Visibility = ViewStates.Visible;
						break;
					case BackButtonState.Hidden:
						CloseImageButton.Visibility = ViewStates.Invisible;
						break;
				}
			});
		}

		public void SetTitleText(string titleText)
		{
			ParentAc?.RunOnUiThread(()=> {
				PageTitleTextView.Text = titleText;
			});
		}

		/// <summary>
		/// Attaching this fragment as the listener makes a tap run CloseButton_Click through
		/// OnClick.
		/// </summary>
		public void SetRightButtonAsCloseButton()
		{
			ParentAc?.RunOnUiThread(() => {
				RightToolBarTextView.SetOnClickListener(this);
				RightToolBarTextView.Visibility = ViewStates.Visible;
				RightToolBarTextView.Text = "Close";
			});
		}

		/// <summary>
		/// Clears the listener so a text-only label does not close the screen.
		/// </summary>
		public void SetRightButtonText(string buttonText)
		{
			ParentAc?.RunOnUiThread(() => {
				RightToolBarTextView.SetOnClickListener(null);
				RightToolBarTextView.Visibility = ViewStates.Visible;
				RightToolBarTextView.Text = buttonText;
			});
		}

		public void HideRightButton()
		{
			ParentAc?.RunOnUiThread(() => {
				RightToolBarTextView.SetOnClickListener(null);
				RightToolBarTextView.Visibility = ViewStates.Invisible;
			});
		}


		/// <summary>
		/// Dispatches by view id: the right text button closes and the image button navigates back.
		/// </summary>
		public void OnClick(View v)
		{
			switch(v.Id)
			{
				case Resource.Id.tvRightButton:
					CloseButton_Click();
					break;
				case Resource.Id.ivCloseToolbar:
					BackBtn_Click();
					break;
			}
		}
	}
}
