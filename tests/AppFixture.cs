// The app and the back end stand-in, started once for all tests: Android's runtime is static per process.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Views;
using AndroidHost;
using Fragment = AndroidX.Fragment.App.Fragment;
using FragmentActivity = AndroidX.Fragment.App.FragmentActivity;
using NorviVio.Activities;
using TelmeZo.Infrastructure;
using TinyMessenger;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Tests.StartFirst", "Tests")]

namespace Tests
{
	// Two collections share the one app: "start" (the start path's tests, which walk it from its first screen) runs first.
	[CollectionDefinition("start")]
	public class StartCollection : ICollectionFixture<AppFixture>
	{
	}

	[CollectionDefinition("app")]
	public class AppCollection : ICollectionFixture<AppFixture>
	{
	}

	public sealed class AppFixture
	{
		static readonly Lazy<(string apiUrl, AppSession session)> app = new Lazy<(string, AppSession)>(Start);
		static readonly Lazy<AppFixture> current = new Lazy<AppFixture>(() => new AppFixture());

		/// <summary>The fixture, for a class in a collection of its own (or take it as a constructor parameter in collection "app").</summary>
		public static AppFixture Current => current.Value;

		public string ApiUrl => app.Value.apiUrl;
		public AppSession Session => app.Value.session;

		/// <summary>Starts the app again in the phone's host, as its own process on that data folder, runs the commands and gives what it printed.</summary>
		public string Host(string data, string commands)
		{
			var start = new System.Diagnostics.ProcessStartInfo("dotnet", new[] { typeof(AppSession).Assembly.Location, "--pref", "pref_baseapiurl=" + ApiUrl, "--data", data, "--locale", "fr-FR" }) { RedirectStandardInput = true, RedirectStandardOutput = true };
			using var host = System.Diagnostics.Process.Start(start);
			host.StandardInput.Write(commands);
			host.StandardInput.Close();
			string screen = host.StandardOutput.ReadToEnd();
			host.WaitForExit();
			return screen;
		}

		public AppFixture()
		{
			_ = app.Value;
		}

		static (string, AppSession) Start()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			string apiUrl = $"http://127.0.0.1:{port}/api";
			StartBackend(new[] { "--urls", $"http://127.0.0.1:{port}" }, apiUrl + "/cdn/translations.json");
			// The chat's advisors answer at any hour, so the chat tests run whatever the clock says.
			(Backend.Program.ChatConfig.Opens, Backend.Program.ChatConfig.Closes) = ("00:00", "1.00:00");
			string dataDirectory = Path.Combine(Path.GetTempPath(), "telmezo-tests-" + Guid.NewGuid().ToString("N"));
			AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { Directory.Delete(dataDirectory, true); } catch (IOException) { } };
			// With a locale the app doesn't serve, the country picker shows.
			var session = AppSession.Start(new HostOptions { Prefs = { ("pref_baseapiurl", apiUrl) }, DataDirectory = dataDirectory, Locale = "fr-FR" });
			session.Settle();
			return (apiUrl, session);
		}

		static void StartBackend(string[] args, string probe)
		{
			new Thread(() => Backend.Program.Main(args)) { IsBackground = true, Name = "back end" }.Start();
			using (var http = new HttpClient { Timeout = TimeSpan.FromSeconds(2) })
			{
				for (long end = Environment.TickCount64 + 30000; ; Thread.Sleep(100))
				{
					try
					{
						http.GetAsync(probe).Result.EnsureSuccessStatusCode();
						break;
					}
					catch (Exception) when (Environment.TickCount64 < end)
					{
					}
				}
			}
		}

		static readonly Lazy<string> site = new Lazy<string>(() =>
		{
			// The back end's web site on the default HTTP port of a loopback address of its own (the app builds page addresses from
			// the hand-over's host alone); the same back end's data, as the server runs in this process.
			for (; ; )
			{
				string address = "127.0.0." + Random.Shared.Next(2, 255);
				try
				{
					var listener = new TcpListener(IPAddress.Parse(address), 80);
					listener.Start();
					listener.Stop();
				}
				catch (SocketException)
				{
					continue;
				}
				StartBackend(new[] { "--site", "http://" + address }, "http://" + address + "/cdn/translations.json");
				return "http://" + address;
			}
		});

		/// <summary>The web site's address, its server started on first use (for the tests that go through its pages: port 80).</summary>
		public string Site => site.Value;

		public Activity Activity => Session.Invoke(() => AndroidRuntime.CurrentActivity);

		/// <summary>The shell's shown fragment: the full-screen one, else the one in the main content frame.</summary>
		public Fragment TopFragment => Session.Invoke(() =>
		{
			var fragments = (AndroidRuntime.CurrentActivity as FragmentActivity)?.SupportFragmentManager;
			return fragments?.FindFragmentById(NorviVio.Resource.Id.main_fullscreen_container) ?? fragments?.FindFragmentById(NorviVio.Resource.Id.main_nav_fragment);
		});

		public View View(string idName) => Session.Invoke(() => AppSession.Find(idName));

		/// <summary>Publishes a message through the app's own hub, on the UI thread.</summary>
		public void Publish<TMessage>(TMessage message) where TMessage : class, ITinyMessage => Session.Invoke(() => MessageHub.Current.Publish(message));

		/// <summary>Polls the probe (on the UI thread) until it gives a non-default value; fails with the screen and the app's errors after the timeout.</summary>
		public T Until<T>(Func<T> probe, string what, int timeoutMs = 20000)
		{
			long end = Environment.TickCount64 + timeoutMs;
			while (true)
			{
				T value = Session.Invoke(probe);
				if (!Equals(value, default(T)))
					return value;
				if (Environment.TickCount64 > end)
					throw new XunitException("timed out waiting until " + what + "\n" + Session.Screen() + string.Join("\n", Session.Errors.Select(e => "app error: " + e)));
				Thread.Sleep(50);
			}
		}

		/// <summary>The shown web view once its page holds that text.</summary>
		public Android.Webkit.WebView Page(string text) => Until(() => AndroidRuntime.CurrentActivity.Window.DecorView.FindAll<Android.Webkit.WebView>().FirstOrDefault(w => w.Data?.Contains(text) == true), "the page shows " + text);

		/// <summary>The rows of the price history page (date | price), once it lists them (J10, J13).</summary>
		public string[] PriceHistoryRows() => Until(() => AppSession.Find("PriceHistoryListView").FindAll<Android.Widget.LinearLayout>().Select(r => string.Join(" | ", r.FindAll<Android.Widget.TextView>().Select(t => t.Text))).ToArray() is { Length: > 0 } rows ? rows : null, "the price history lists its rows");

		/// <summary>J2's steps on the picker: taps the named country's row, then the confirmation button.</summary>
		public void ChooseCountry(string name)
		{
			int row = Until(() => (AndroidRuntime.CurrentActivity as CountrySelectActivity)?.ViewModel.CountriesFlatListWithHeaders.FindIndex(c => c.Name == name) is int i && i >= 0 ? i : (int?)null, "the picker lists " + name).Value;
			Until(() => AppSession.Find("countryRecyclerView").FindAll<View>().Count() > 1, "the picker's rows show");
			Session.Item("countryRecyclerView", row);
			Session.Tap("confirmationButton");
		}

		/// <summary>The home page, reached through the picker if it shows (for tests of the jobs after J3).</summary>
		public void ToHome()
		{
			if (Activity is CountrySelectActivity)
				ChooseCountry("United Kingdom");
			// The shell's menus act on the department bar, which comes with the navigation data.
			Until(() => (AndroidRuntime.CurrentActivity as NorviVio.Activities.Start.StartPhoneActivity)?.SupportFragmentManager.FindFragmentByTag("NavigationBarFragment") != null, "the shell shows", 30000);
			Session.Settle();
		}
	}

	/// <summary>The collection "start" runs before the others.</summary>
	public sealed class StartFirst : ITestCollectionOrderer
	{
		public System.Collections.Generic.IEnumerable<ITestCollection> OrderTestCollections(System.Collections.Generic.IEnumerable<ITestCollection> testCollections)
		{
			return testCollections.OrderBy(c => c.DisplayName == "start" ? 0 : 1).ThenBy(c => c.DisplayName, StringComparer.Ordinal);
		}
	}

	/// <summary>Runs a class's tests in the order of their job numbers (J1_..., J2_...): each job starts where the one before left the app.</summary>
	public sealed class JobOrderer : ITestCaseOrderer
	{
		public System.Collections.Generic.IEnumerable<TTestCase> OrderTestCases<TTestCase>(System.Collections.Generic.IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
		{
			return testCases.OrderBy(t => int.TryParse(Regex.Match(t.TestMethod.Method.Name, @"^J(\d+)").Groups[1].Value, out int job) ? job : int.MaxValue);
		}
	}
}
