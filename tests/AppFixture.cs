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

namespace Tests
{
	[CollectionDefinition("app", DisableParallelization = true)]
	public class AppCollection : ICollectionFixture<AppFixture>
	{
	}

	public sealed class AppFixture : IDisposable
	{
		public readonly string ApiUrl;
		public readonly AppSession Session;
		readonly string dataDirectory = Path.Combine(Path.GetTempPath(), "telmezo-tests-" + Guid.NewGuid().ToString("N"));

		public AppFixture()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			ApiUrl = $"http://127.0.0.1:{port}/api";
			new Thread(() => Backend.Program.Main(new[] { "--urls", $"http://127.0.0.1:{port}" })) { IsBackground = true, Name = "back end" }.Start();
			using (var http = new HttpClient { Timeout = TimeSpan.FromSeconds(2) })
				Until(() => { try { http.GetAsync(ApiUrl + "/cdn/translations.json").Result.EnsureSuccessStatusCode(); return true; } catch (Exception) { return false; } }, "the back end answers", onUi: false);
			// With a locale the app doesn't serve, the country picker shows.
			Session = AppSession.Start(new HostOptions { Prefs = { ("pref_baseapiurl", ApiUrl) }, DataDirectory = dataDirectory, Locale = "fr-FR" });
			Session.Settle();
		}

		public Activity Current => Session.Invoke(() => AndroidRuntime.CurrentActivity);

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
		public T Until<T>(Func<T> probe, string what, int timeoutMs = 20000, bool onUi = true)
		{
			long end = Environment.TickCount64 + timeoutMs;
			while (true)
			{
				T value = onUi ? Session.Invoke(probe) : probe();
				if (!Equals(value, default(T)))
					return value;
				if (Environment.TickCount64 > end)
					throw new XunitException("timed out waiting until " + what + (Session == null ? "" : "\n" + Session.Screen() + string.Join("\n", Session.Errors.Select(e => "app error: " + e))));
				Thread.Sleep(50);
			}
		}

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
			if (Current is CountrySelectActivity)
				ChooseCountry("United Kingdom");
			Until(() => AndroidRuntime.CurrentActivity is NorviVio.Activities.Start.StartPhoneActivity, "the shell shows", 30000);
			Session.Settle();
		}

		public void Dispose()
		{
			Session?.Stop();
			try
			{
				Directory.Delete(dataDirectory, true);
			}
			catch (IOException)
			{
			}
		}
	}

	/// <summary>Runs a class's tests in the order of their job numbers (J1_..., J2_...): each job starts where the one before left the app.</summary>
	public sealed class JobOrderer : ITestCaseOrderer
	{
		public System.Collections.Generic.IEnumerable<TTestCase> OrderTestCases<TTestCase>(System.Collections.Generic.IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
		{
			return testCases.OrderBy(t => int.Parse(Regex.Match(t.TestMethod.Method.Name, @"^J(\d+)").Groups[1].Value));
		}
	}
}
