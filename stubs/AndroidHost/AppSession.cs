// Stand-in for the phone: the running app (its Application, activities and UI thread) and what a person does
// to its screen, for the terminal program and the tests. Android's runtime is static, so one session a process.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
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
	/// <summary>The phone's settings, as the terminal program takes them on its command line.</summary>
	public sealed class HostOptions
	{
		public string App = "TelmeZo";
		public List<(string key, string value)> Prefs = new List<(string, string)>();
		public string DataDirectory;
		public string Locale;
		public string Location;
		public string Barcode;
		public List<string> Grants = new List<string>();
		public int SettleMs = 400;
		public string Link;

		/// <summary>The options of a command line, or null when it has one the host doesn't know.</summary>
		public static HostOptions Parse(string[] args)
		{
			var options = new HostOptions();
			for (int i = 0; i < args.Length; i++)
			{
				string value = i + 1 < args.Length ? args[i + 1] : null;
				switch (args[i])
				{
					case "--app": options.App = value; break;
					case "--pref": options.Prefs.Add((value.Substring(0, value.IndexOf('=')), value.Substring(value.IndexOf('=') + 1))); break;
					case "--data": options.DataDirectory = value; break;
					case "--locale": options.Locale = value; break;
					case "--location": options.Location = value; break;
					case "--barcode": options.Barcode = value; break;
					case "--grant": options.Grants.Add(value); break;
					case "--settle": options.SettleMs = int.Parse(value, CultureInfo.InvariantCulture); break;
					case "--link": options.Link = value; break;
					default: return null;
				}
				i++;
			}
			return options;
		}
	}

	public sealed class AppSession
	{
		readonly UiLoop loop = new UiLoop();
		readonly int settleMs;
		int externalSeen;
		int toastsSeen;

		AppSession(int settleMs)
		{
			this.settleMs = settleMs;
		}

		/// <summary>What the app threw on the UI thread, or in a task nobody awaited, outside Invoke.</summary>
		public ConcurrentQueue<Exception> Errors => loop.Errors;

		/// <summary>Applies the options, starts the UI thread, then on it the app's Application and its MainLauncher activity.</summary>
		public static AppSession Start(HostOptions options)
		{
			if (options.DataDirectory != null)
				AndroidRuntime.DataDirectory = System.IO.Path.GetFullPath(options.DataDirectory);
			if (options.Locale != null)
				Java.Util.Locale.Default = new Java.Util.Locale(options.Locale.Split('-')[0], options.Locale.Split('-')[1]);
			if (options.Location != null)
			{
				var parts = options.Location.Split(',');
				Plugin.Geolocator.GeolocatorImplementation.DevicePosition = new Plugin.Geolocator.Abstractions.Position(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
			}
			if (options.Barcode != null)
				ZXing.Mobile.ZXingSurfaceView.CameraImagePath = System.IO.Path.GetFullPath(options.Barcode);
			// The permissions the person allows (e.g. android.permission.CAMERA).
			foreach (string permission in options.Grants)
				AndroidRuntime.GrantedPermissions.Add(permission);

			var app = Assembly.Load(new AssemblyName(options.App));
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

			var session = new AppSession(options.SettleMs);
			System.Threading.Tasks.TaskScheduler.UnobservedTaskException += (s, e) => session.loop.Report("a task of the app failed unobserved", e.Exception.InnerException);
			using (var ready = new ManualResetEventSlim())
			{
				new Thread(() =>
				{
					SynchronizationContext.SetSynchronizationContext(session.loop);
					Android.OS.Looper.PrepareMainLooper();
					ready.Set();
					session.loop.Run();
				}) { IsBackground = true, Name = "UI" }.Start();
				ready.Wait();
			}
			session.Invoke(() =>
			{
				var editor = PreferenceManager.GetDefaultSharedPreferences(Application.Context).Edit();
				foreach (var (key, value) in options.Prefs)
				{
					if (bool.TryParse(value, out bool flag))
						editor.PutBoolean(key, flag);
					else
						editor.PutString(key, value);
				}
				editor.Commit();
				AndroidRuntime.StartApplication(applicationType);
				// A link starts the app as a browser hands it over: a VIEW intent for the activity whose filter takes it.
				if (options.Link != null)
					AndroidRuntime.Launch(null, new Intent(Intent.ActionView, Android.Net.Uri.Parse(options.Link)).AddCategory(Intent.CategoryBrowsable));
				else
					AndroidRuntime.Launch(launcherType);
			});
			return session;
		}

		/// <summary>Runs the action on the UI thread and waits for it; what it throws is thrown here.</summary>
		public void Invoke(Action action) => loop.Invoke(action);

		public T Invoke<T>(Func<T> func)
		{
			T result = default;
			loop.Invoke(() => result = func());
			return result;
		}

		/// <summary>Waits until nothing has run on the UI thread for quietMs (the session's settle time by default; at most 15 s).</summary>
		public void Settle(int quietMs = -1) => loop.Settle(quietMs < 0 ? settleMs : quietMs);

		public void Stop() => loop.Stop();

		// The person's commands: each runs on the UI thread; a target that isn't on the screen throws.

		/// <summary>Taps, as a finger does, the first view a person sees (in screen order) with that id name, or else a shown web page's link or button with that text,
		/// or else the view showing that text, or else the words a TextView's ClickableSpan covers (the finger on them), or else for "navigation" the toolbar's
		/// navigation button: a touch down and up at its middle, dispatched to its window.</summary>
		public void Tap(string target) => Invoke(() =>
		{
			var views = Roots().SelectMany(Seen).ToList();
			var view = views.FirstOrDefault(v => IdName(v) == target);
			// A shown web page's link or button, before the views' texts.
			if (view == null && WebPage.Tap(views.OfType<Android.Webkit.WebView>(), target))
				return;
			view ??= views.FirstOrDefault(v => v is TextView tv && string.Equals(tv.Text?.Trim(), target.Trim('"'), StringComparison.OrdinalIgnoreCase))
				?? views.FirstOrDefault(v => LinkedWords(v, target) >= 0)
				?? (target == "navigation" ? null : throw new ArgumentException("no view " + target + " on the screen"));
			if (view == null)
			{
				// The navigation button has no id: AppCompat hands its tap to the activity as the action bar's Home item.
				var activity = AndroidRuntime.CurrentActivity as AndroidX.AppCompat.App.AppCompatActivity;
				if (activity?.SupportActionBar == null || !views.Any(v => v is AndroidX.AppCompat.Widget.Toolbar t && t.NavigationIcon != null))
					throw new ArgumentException("no navigation button on the screen");
				activity.OnOptionsItemSelected(new MenuItem(Android.Resource.Id.Home, null));
				return;
			}
			// The view's middle, or the middle of the linked words it shows, in its window's coordinates.
			float x = view.Width / 2f, y = view.Height / 2f;
			int words = LinkedWords(view, target);
			if (words >= 0 && view is TextView text)
			{
				var layout = text.Layout;
				x = text.CompoundPaddingLeft + layout.GetPrimaryHorizontal(words);
				y = text.CompoundPaddingTop + layout.GetLineTop(layout.GetLineForOffset(words)) + text.LineHeight / 2f;
			}
			var root = view;
			for (; root.Parent is View parent; root = parent)
			{
				x += root.Left + root.TranslationX - parent.ScrollX;
				y += root.Top + root.TranslationY - parent.ScrollY;
			}
			long down = Android.OS.SystemClock.UptimeMillis();
			root.DispatchTouchEvent(new MotionEvent(MotionEventActions.Down, x, y) { Under = view });
			root.DispatchTouchEvent(MotionEvent.Obtain(down, down + 80, MotionEventActions.Up, x, y, 0));
		});

		// The middle of those words in a TextView's text when a ClickableSpan covers them, else -1.
		static int LinkedWords(View view, string words)
		{
			var text = (view as TextView)?.TextFormatted as Android.Text.ISpanned;
			int start = text?.ToString().IndexOf(words, StringComparison.OrdinalIgnoreCase) ?? -1;
			return start >= 0 && text.GetSpans(start, start + words.Length, null).Any(s => s is Android.Text.Style.ClickableSpan && text.GetSpanStart(s) <= start && text.GetSpanEnd(s) >= start + words.Length) ? start + words.Length / 2 : -1;
		}

		// The views of a window a person sees, in screen order: shown ones, not inside a closed drawer, nor beneath a full-screen
		// view (a frame holding views that fills its parent: what the parent draws before it lies under it).
		static IEnumerable<View> Seen(View root) => root.FindAll<View>().Where(v =>
		{
			for (var p = v; p.Parent is ViewGroup parent; p = parent)
				if (parent is AndroidX.DrawerLayout.Widget.DrawerLayout drawers && ((p.LayoutParameters as AndroidX.DrawerLayout.Widget.DrawerLayout.LayoutParams)?.Gravity ?? 0) != 0 && !drawers.IsDrawerOpen(p)
					|| Enumerable.Range(0, parent.ChildCount).Skip(parent.IndexOfChild(p) + 1).Select(parent.GetChildAt).Any(f => f is FrameLayout frame && frame.Visibility == ViewStates.Visible && frame.ChildCount > 0 && f.LayoutParameters?.Width == ViewGroup.LayoutParams.MatchParent && f.LayoutParameters.Height == ViewGroup.LayoutParams.MatchParent))
					return false;
			return true;
		});

		/// <summary>Calls a method the app exports for UI-test tooling ([Export] on the current activity, else on the
		/// Application), with the argument as a string if one is given, as that tooling does; gives what it returns.</summary>
		public object InvokeExported(string method, string argument) => Invoke(() =>
		{
			foreach (object target in new object[] { AndroidRuntime.CurrentActivity, Application.Context })
			{
				var exported = target?.GetType().GetMethods().FirstOrDefault(m => m.GetCustomAttribute<Java.Interop.ExportAttribute>() is Java.Interop.ExportAttribute e && (e.Name ?? m.Name) == method && m.GetParameters().Length == (argument == null ? 0 : 1));
				if (exported != null)
					return exported.Invoke(target, argument == null ? null : new object[] { argument });
			}
			throw new ArgumentException("the app exports no method " + method);
		});

		public void Type(string idName, string text) => Invoke(() =>
		{
			// Else a shown web page's field of that name.
			var views = Roots().SelectMany(r => r.FindAll<View>()).ToList();
			if (!views.Any(v => IdName(v) == idName) && WebPage.Type(views.OfType<Android.Webkit.WebView>(), idName, text))
				return;
			var field = Find(idName) as TextView ?? throw new ArgumentException(idName + " is not a text field");
			field.RequestFocus();
			field.Text = text ?? "";
		});

		/// <summary>The keyboard's action key on a text field.</summary>
		public void Enter(string idName) => Invoke(() =>
		{
			var input = Find(idName) as TextView ?? throw new ArgumentException(idName + " is not a text field");
			input.OnEditorAction(input.ImeOptions == 0 ? Android.Views.InputMethods.ImeAction.Done : input.ImeOptions);
		});

		/// <summary>Taps an item of a list (RecyclerView, ListView...) by its id name, or of the shown dialog's list ("dialog").</summary>
		public void Item(string listIdName, int index) => Invoke(() =>
		{
			var list = listIdName == "dialog" ? ShownDialog().Window.DecorView.FindAll<AdapterView>().First() : Find(listIdName);
			switch (list)
			{
				case RecyclerView recycler:
					var holder = recycler.FindViewHolderForAdapterPosition(index) ?? throw new ArgumentException("no item " + index);
					holder.ItemView.PerformClick();
					break;
				case AdapterView adapterView:
					if (!(bool)Call(adapterView, "TapItem", index))
						throw new InvalidOperationException("item " + index + " did nothing");
					break;
				default:
					var child = (list as ViewGroup)?.GetChildAt(index) ?? throw new ArgumentException("no item " + index);
					child.PerformClick();
					break;
			}
		});

		public void Back() => Invoke(AndroidRuntime.Back);

		/// <summary>Presses a button of the shown dialog: positive/negative/neutral or the button's text.</summary>
		public void Dialog(string button) => Invoke(() =>
		{
			var dialog = ShownDialog();
			if (Enum.TryParse<DialogButtonType>(button, true, out var which) && dialog is AlertDialog alert && alert.GetButton(which) != null)
			{
				alert.GetButton(which).PerformClick();
				return;
			}
			if (Enum.TryParse(button, true, out which) && dialog is AndroidX.AppCompat.App.AlertDialog compat && compat.GetButton((int)which) != null)
			{
				compat.GetButton((int)which).PerformClick();
				return;
			}
			var pressed = dialog.Window.DecorView.FindAll<Button>().FirstOrDefault(b => string.Equals(b.Text, button, StringComparison.OrdinalIgnoreCase))
				?? throw new ArgumentException("the dialog has no button " + button);
			pressed.PerformClick();
		});

		// The topmost shown dialog.
		static Dialog ShownDialog() => AndroidRuntime.Dialogs.LastOrDefault(d => d.IsShowing) ?? throw new InvalidOperationException("no dialog is shown");

		/// <summary>The shown view with that id name, topmost first (call on the UI thread).</summary>
		public static View Find(string idName)
		{
			return Roots().SelectMany(r => r.FindAll<View>()).FirstOrDefault(v => IdName(v) == idName)
				?? throw new ArgumentException("no view " + idName + " on the screen");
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

		public static string IdName(View v)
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

		/// <summary>The screen as the terminal prints it: views with their id names and text, then toasts and intents for other apps shown since the last call.</summary>
		public string Screen() => Invoke(() =>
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
			return text.ToString();
		});

		// Shown views with an id name or text; containers without either are skipped (their children are not).
		static void Print(View view, int depth, StringBuilder text)
		{
			if (view.Visibility != ViewStates.Visible)
				return;
			string id = IdName(view);
			string label = Describe(view);
			// A drawer shows what it holds only while it is open.
			int gravity = view.Parent is AndroidX.DrawerLayout.Widget.DrawerLayout ? ((view.LayoutParameters as AndroidX.DrawerLayout.Widget.DrawerLayout.LayoutParams)?.Gravity ?? 0) & 7 : 0;
			bool closedDrawer = gravity != 0 && !((AndroidX.DrawerLayout.Widget.DrawerLayout)view.Parent).IsDrawerOpen(view);
			if (gravity != 0)
				label += (gravity == 3 ? " (left drawer, " : " (right drawer, ") + (closedDrawer ? "closed)" : "open)");
			bool shown = id != null || label != null;
			if (shown)
				text.Append(new string(' ', depth * 2)).Append(view.GetType().Name).Append(id == null ? "" : " #" + id).Append(label ?? "").AppendLine(view.Enabled ? "" : " (disabled)");
			if (closedDrawer)
				return;
			if (view is Android.Webkit.WebView page)
				WebPage.Print(page, depth + 1, text);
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
			if (v is CompoundButton c)
				return (c.Text?.Trim() + (c.Checked ? " [x]" : " [ ]")).Trim();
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
				case AndroidX.AppCompat.Widget.Toolbar t:
					return t.NavigationIcon == null ? null : " [navigation]";
				default:
					return null;
			}
		}
	}

	public static class ViewTree
	{
		/// <summary>The shown views of a tree of type T, the root first.</summary>
		public static IEnumerable<T> FindAll<T>(this View root) where T : View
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
	}

	// The UI thread's loop: work posted to it runs one item at a time on the thread that calls Run.
	sealed class UiLoop : SynchronizationContext
	{
		readonly BlockingCollection<(SendOrPostCallback callback, object state)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
		Thread thread;
		long lastWork = Environment.TickCount64;
		int running;

		public readonly ConcurrentQueue<Exception> Errors = new ConcurrentQueue<Exception>();

		public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));

		public override void Send(SendOrPostCallback d, object state)
		{
			if (Thread.CurrentThread == thread)
			{
				d(state);
				return;
			}
			ExceptionDispatchInfo error = null;
			using var done = new ManualResetEventSlim();
			Post(s =>
			{
				try
				{
					d(s);
				}
				catch (Exception e)
				{
					error = ExceptionDispatchInfo.Capture(e);
				}
				finally
				{
					done.Set();
				}
			}, state);
			done.Wait();
			error?.Throw();
		}

		public override SynchronizationContext CreateCopy() => this;

		public void Invoke(Action action) => Send(_ => action(), null);

		public void Report(string what, Exception e)
		{
			Errors.Enqueue(e);
			Console.WriteLine("!! " + what + ": " + e);
		}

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
					Report("the app threw on the UI thread", e);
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
