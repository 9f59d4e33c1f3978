// Stand-in for the phone: starts the app's Application and its MainLauncher activity on one UI thread (a
// SynchronizationContext loop, as Android's Looper), prints the screen and takes a person's taps from the terminal.
using System;
using System.Globalization;
using System.Threading;

namespace AndroidHost
{
	public static class Program
	{
		const string Usage = "usage: AndroidHost [--app ASSEMBLY] [--pref KEY=VALUE]... [--data DIR] [--locale LANG-COUNTRY] [--location LAT,LON] [--barcode IMAGE] [--grant PERMISSION]... [--settle MS] [--link URI]\n"
			+ "commands: tap <id|text|linked words|navigation|web link or button>, type <id|web field> <text>, enter <id>, item <listId|dialog> <index>, back, dialog <button>, invoke <method> [arg], wait [ms], screen, quit";

		public static int Main(string[] args)
		{
			var options = HostOptions.Parse(args);
			if (options == null)
			{
				Console.Error.WriteLine(Usage);
				return 2;
			}
			var session = AppSession.Start(options);
			// The terminal: each command runs on the UI thread, the app settles, and the screen is printed.
			session.Settle();
			Console.Write(session.Screen());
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
					Run(session, verb, words[1..]);
				session.Settle();
				// Failed tasks nobody awaited are reported when collected (AppSession.Errors).
				GC.Collect();
				GC.WaitForPendingFinalizers();
				Console.Write(session.Screen());
			}
			session.Stop();
			return 0;
		}

		static void Run(AppSession session, string verb, string[] a)
		{
			try
			{
				switch (verb)
				{
					case "tap": session.Tap(string.Join(" ", a)); break;
					case "type": session.Type(a[0], a.Length > 1 ? a[1] : ""); break;
					case "enter": session.Enter(a[0]); break;
					case "item": session.Item(a[0], int.Parse(a[1], CultureInfo.InvariantCulture)); break;
					case "back": session.Back(); break;
					case "dialog": session.Dialog(string.Join(" ", a)); break;
					case "invoke": Console.WriteLine("= " + session.InvokeExported(a[0], a.Length > 1 ? a[1] : null)); break;
					default: Console.WriteLine(Usage); break;
				}
			}
			catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is InvalidOperationException || e is FormatException)
			{
				Console.WriteLine("! " + e.Message);
			}
			catch (Exception e)
			{
				Console.WriteLine("!! the app threw on the UI thread: " + e);
			}
		}
	}
}
