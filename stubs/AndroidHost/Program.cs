// Stand-in for the phone: starts the app's Application and its MainLauncher activity on one UI thread (a
// SynchronizationContext loop, as Android's Looper), prints the screen and takes a person's taps from the terminal.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace AndroidHost
{
	public static class Program
	{
		const string Usage = "usage: AndroidHost [--app ASSEMBLY] [--pref KEY=VALUE]... [--data DIR] [--locale LANG-COUNTRY] [--location LAT,LON] [--barcode IMAGE] [--settle MS]\n"
			+ "commands: tap <id|text>, type <id> <text>, enter <id>, item <listId|dialog> <index>, back, dialog <button>, wait [ms], screen, quit";

		static readonly UiLoop loop = new UiLoop();
		static int settleMs = 400;
		static int externalSeen;
		static int toastsSeen;

		public static int Main(string[] args)
		{
			string appName = "TelmeZo";
			var prefs = new List<(string key, string value)>();
			for (int i = 0; i < args.Length; i++)
			{
				string value = i + 1 < args.Length ? args[i + 1] : null;
				switch (args[i])
				{
					case "--app": appName = value; break;
					case "--pref": prefs.Add((value.Substring(0, value.IndexOf('=')), value.Substring(value.IndexOf('=') + 1))); break;
					case "--data": AndroidRuntime.DataDirectory = System.IO.Path.GetFullPath(value); break;
					case "--locale": Java.Util.Locale.Default = new Java.Util.Locale(value.Split('-')[0], value.Split('-')[1]); break;
					case "--location": Plugin.Geolocator.GeolocatorImplementation.DevicePosition = ParsePosition(value); break;
					case "--barcode": ZXing.Mobile.ZXingSurfaceView.CameraImagePath = System.IO.Path.GetFullPath(value); break;
					case "--settle": settleMs = int.Parse(value, CultureInfo.InvariantCulture); break;
					default: Console.Error.WriteLine(Usage); return 2;
				}
				i++;
			}
			var app = Assembly.Load(new AssemblyName(appName));
			Type[] types;
			try
			{
				types = app.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				types = e.Types.Where(t => t != null).ToArray();
			}
			var applicationType = types.FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null);
			var launcherType = types.First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

			System.Threading.Tasks.TaskScheduler.UnobservedTaskException += (s, e) => Console.WriteLine("!! a task of the app failed unobserved: " + e.Exception.InnerException);
			SynchronizationContext.SetSynchronizationContext(loop);
			Android.OS.Looper.PrepareMainLooper();
			loop.Post(_ =>
			{
				var editor = PreferenceManager.GetDefaultSharedPreferences(Application.Context).Edit();
				foreach (var (key, value) in prefs)
				{
					if (bool.TryParse(value, out bool flag))
						editor.PutBoolean(key, flag);
					else
						editor.PutString(key, value);
				}
				editor.Commit();
				AndroidRuntime.StartApplication(applicationType);
				AndroidRuntime.Launch(launcherType);
			}, null);
			new Thread(ReadCommands) { IsBackground = true, Name = "terminal" }.Start();
			loop.Run();
			return 0;
		}

		static Plugin.Geolocator.Abstractions.Position ParsePosition(string value)
		{
			var parts = value.Split(',');
			return new Plugin.Geolocator.Abstractions.Position(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
		}

		// The terminal: each command runs on the UI thread, the app settles, and the screen is printed.
		static void ReadCommands()
		{
			loop.Settle(settleMs);
			loop.Invoke(PrintScreen);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				Console.WriteLine("> " + line);
				var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
				string verb = words[0].ToLowerInvariant();
				if (verb == "quit" || verb == "exit")
					break;
				if (verb == "wait")
					Thread.Sleep(words.Length > 1 ? int.Parse(words[1], CultureInfo.InvariantCulture) : 1000);
				else if (verb != "screen")
					loop.Invoke(() => Run(verb, words.Skip(1).ToArray()));
				loop.Settle(settleMs);
				// Failed tasks nobody awaited are reported when collected (UnobservedTaskException above).
				GC.Collect();
				GC.WaitForPendingFinalizers();
				loop.Invoke(PrintScreen);
			}
			loop.Stop();
		}

		static void Run(string verb, string[] a)
		{
			try
			{
				switch (verb)
				{
					case "tap":
						Tap(string.Join(" ", a));
						break;
					case "type":
						var field = Find(a[0]) as TextView ?? throw new ArgumentException(a[0] + " is not a text field");
						field.RequestFocus();
						field.Text = a.Length > 1 ? a[1] : "";
						break;
					case "enter":
						var input = Find(a[0]) as TextView ?? throw new ArgumentException(a[0] + " is not a text field");
						input.OnEditorAction(input.ImeOptions == 0 ? Android.Views.InputMethods.ImeAction.Done : input.ImeOptions);
						break;
					case "item":
						TapItem(a[0] == "dialog" ? Roots().First().FindAll<AdapterView>().First() : Find(a[0]), int.Parse(a[1], CultureInfo.InvariantCulture));
						break;
					case "back":
						AndroidRuntime.Back();
						break;
					case "dialog":
						PressDialogButton(string.Join(" ", a));
						break;
					default:
						Console.WriteLine(Usage);
						break;
				}
			}
			catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is InvalidOperationException || e is FormatException)
			{
				Console.WriteLine("! " + e.Message);
			}
		}

		// What the person sees, topmost first: shown dialogs and popups, then the current activity's window.
		static IEnumerable<View> Roots()
		{
			foreach (var d in AndroidRuntime.Dialogs.Reverse())
				if (d.IsShowing)
					yield return d.Window.DecorView;
			foreach (var p in PopupWindow.Showing.Reverse())
				if (p.ContentView != null)
					yield return p.ContentView;
			if (AndroidRuntime.CurrentActivity != null)
				yield return AndroidRuntime.CurrentActivity.Window.DecorView;
		}

		static IEnumerable<T> FindAll<T>(this View root) where T : View
		{
			if (root.Visibility != ViewStates.Visible)
				yield break;
			if (root is T t)
				yield return t;
			if (root is ViewGroup g)
				for (int i = 0; i < g.ChildCount; i++)
					foreach (var v in g.GetChildAt(i).FindAll<T>())
						yield return v;
		}

		static View Find(string idName)
		{
			return Roots().SelectMany(r => r.FindAll<View>()).FirstOrDefault(v => IdName(v) == idName)
				?? throw new ArgumentException("no view " + idName + " on the screen");
		}

		// A view by its id name, or else the view showing that text (or its nearest clickable ancestor).
		static void Tap(string target)
		{
			var views = Roots().SelectMany(r => r.FindAll<View>()).ToList();
			var view = views.FirstOrDefault(v => IdName(v) == target)
				?? views.FirstOrDefault(v => v is TextView tv && string.Equals(tv.Text?.Trim(), target.Trim('"'), StringComparison.OrdinalIgnoreCase))
				?? throw new ArgumentException("no view " + target + " on the screen");
			for (var v = view; v != null; v = v.Parent as View)
			{
				if (v.HasOnClickListeners)
				{
					if (!v.Enabled)
						throw new InvalidOperationException(target + " is disabled");
					v.PerformClick();
					return;
				}
			}
			view.PerformClick();
		}

		static void TapItem(View list, int index)
		{
			switch (list)
			{
				case RecyclerView recycler:
					var holder = recycler.FindViewHolderForAdapterPosition(index) ?? throw new ArgumentException("no item " + index);
					holder.ItemView.PerformClick();
					break;
				case AdapterView adapterView:
					if (!(bool)Call(adapterView, "TapItem", index))
						Console.WriteLine("! item " + index + " did nothing");
					break;
				default:
					var child = (list as ViewGroup)?.GetChildAt(index) ?? throw new ArgumentException("no item " + index);
					child.PerformClick();
					break;
			}
		}

		static void PressDialogButton(string text)
		{
			var dialog = AndroidRuntime.Dialogs.LastOrDefault(d => d.IsShowing) ?? throw new InvalidOperationException("no dialog is shown");
			if (Enum.TryParse<DialogButtonType>(text, true, out var which) && dialog is AlertDialog alert && alert.GetButton(which) != null)
			{
				alert.GetButton(which).PerformClick();
				return;
			}
			var button = dialog.Window.DecorView.FindAll<Button>().FirstOrDefault(b => string.Equals(b.Text, text, StringComparison.OrdinalIgnoreCase))
				?? throw new ArgumentException("the dialog has no button " + text);
			button.PerformClick();
		}

		static string IdName(View v)
		{
			if (v.Id == View.NoId || v.Id <= 0)
				return null;
			try
			{
				return v.Resources.GetResourceEntryName(v.Id);
			}
			catch (Exception)
			{
				return null;
			}
		}

		static void PrintScreen()
		{
			var activity = AndroidRuntime.CurrentActivity;
			var text = new StringBuilder();
			text.AppendLine("==== " + (activity?.GetType().Name ?? "(no activity)") + (string.IsNullOrEmpty(activity?.Title) ? "" : " \"" + activity.Title + "\""));
			foreach (var d in AndroidRuntime.Dialogs.Where(d => d.IsShowing))
			{
				text.AppendLine("-- dialog" + (d.Title == null ? "" : " \"" + d.Title + "\"") + (d is AlertDialog a && a.Message != null ? ": " + a.Message : ""));
				Print(d.Window.DecorView, 1, text);
			}
			foreach (var p in PopupWindow.Showing.Where(p => p.ContentView != null))
			{
				text.AppendLine("-- popup");
				Print(p.ContentView, 1, text);
			}
			if (activity != null)
				Print(activity.Window.DecorView, 0, text);
			for (; toastsSeen < Toast.Shown.Count; toastsSeen++)
				text.AppendLine("-- toast: " + Toast.Shown[toastsSeen]);
			var external = AndroidRuntime.ExternalIntents;
			for (; externalSeen < external.Count; externalSeen++)
				text.AppendLine("-- intent for another app: " + external[externalSeen].Action + " " + external[externalSeen].Data);
			Console.Write(text.ToString());
		}

		// Shown views with an id name or text; containers without either are skipped (their children are not).
		static void Print(View view, int depth, StringBuilder text)
		{
			if (view.Visibility != ViewStates.Visible)
				return;
			string id = IdName(view);
			string label = Describe(view);
			bool shown = id != null || label != null;
			if (shown)
				text.Append(new string(' ', depth * 2)).Append(view.GetType().Name).Append(id == null ? "" : " #" + id).Append(label ?? "").AppendLine(view.Enabled ? "" : " (disabled)");
			int inner = shown ? depth + 1 : depth;
			if (view is RecyclerView || view is AdapterView)
			{
				var group = (ViewGroup)view;
				for (int i = 0; i < group.ChildCount; i++)
				{
					var item = group.GetChildAt(i);
					if (item.Visibility == ViewStates.Visible)
						text.Append(new string(' ', inner * 2)).Append('[').Append(Position(view, item, i)).Append("] ").AppendLine(string.Join(" | ", item.FindAll<View>().Select(ItemText).Where(s => s != null)));
				}
			}
			else if (view is ViewGroup g)
			{
				for (int i = 0; i < g.ChildCount; i++)
					Print(g.GetChildAt(i), inner, text);
			}
		}

		static int Position(View list, View item, int index)
		{
			if (list is RecyclerView r)
				return r.GetChildAdapterPosition(item);
			return list is AdapterView ? (int)Call(list, "GetPositionForView", item) : index;
		}

		// AdapterView<T>'s members, for any T.
		static object Call(object target, string method, object argument) => target.GetType().GetMethod(method).Invoke(target, new[] { argument });

		static string ItemText(View v)
		{
			if (v is TextView tv && !string.IsNullOrWhiteSpace(tv.Text))
				return tv.Text.Trim();
			return null;
		}

		static string Describe(View v)
		{
			switch (v)
			{
				case CompoundButton c:
					return " \"" + c.Text + "\"" + (c.Checked ? " [x]" : " [ ]");
				case EditText e:
					return " \"" + e.Text + "\"" + (string.IsNullOrEmpty(e.Text) && e.Hint != null ? " (hint: " + e.Hint + ")" : "");
				case TextView t:
					return string.IsNullOrWhiteSpace(t.Text) ? null : " \"" + t.Text.Trim().Replace("\n", "\\n") + "\"";
				case Android.Webkit.WebView w:
					return w.Url == null ? null : " <" + w.Url + ">";
				default:
					return null;
			}
		}
	}

	// The UI thread's loop: work posted to it runs one item at a time on the thread that calls Run.
	sealed class UiLoop : SynchronizationContext
	{
		readonly BlockingCollection<(SendOrPostCallback callback, object state)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
		Thread thread;
		long lastWork = Environment.TickCount64;
		int running;

		public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));

		public override void Send(SendOrPostCallback d, object state)
		{
			if (Thread.CurrentThread == thread)
			{
				d(state);
				return;
			}
			using var done = new ManualResetEventSlim();
			Post(s => { try { d(s); } finally { done.Set(); } }, state);
			done.Wait();
		}

		public override SynchronizationContext CreateCopy() => this;

		public void Invoke(Action action) => Send(_ => action(), null);

		public void Run()
		{
			thread = Thread.CurrentThread;
			foreach (var (callback, state) in queue.GetConsumingEnumerable())
			{
				Interlocked.Exchange(ref running, 1);
				try
				{
					callback(state);
				}
				catch (Exception e)
				{
					Console.WriteLine("!! the app threw on the UI thread: " + e);
				}
				Interlocked.Exchange(ref running, 0);
				Interlocked.Exchange(ref lastWork, Environment.TickCount64);
			}
		}

		public void Stop() => queue.CompleteAdding();

		// Waits until nothing has run on the UI thread for quietMs (at most 15 s).
		public void Settle(int quietMs)
		{
			long start = Environment.TickCount64;
			while (Environment.TickCount64 - start < 15000)
			{
				if (queue.Count == 0 && running == 0 && Environment.TickCount64 - Interlocked.Read(ref lastWork) >= quietMs)
					return;
				Thread.Sleep(20);
			}
		}
	}
}
