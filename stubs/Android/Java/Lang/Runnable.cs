// Stand-in for java.lang's IRunnable, Runnable, Thread (its uncaught-exception handler), JavaSystem and Math.
using System;
using Android.Runtime;

namespace Java.Lang
{
	public partial interface IRunnable : IJavaObject
	{
		void Run();
	}

	public partial class Runnable : Object, IRunnable
	{
		readonly Action handler;

		public Runnable(Action handler)
		{
			this.handler = handler;
		}

		public void Run() => handler?.Invoke();
	}

	public partial class Thread : Object, IRunnable
	{
		readonly Action action;
		/// <summary>
		/// Only stored: nothing here calls it when Run throws, unlike Java, which passes an
		/// uncaught exception to it.
		/// </summary>
		static IUncaughtExceptionHandler defaultHandler;

		public Thread(Action action)
		{
			this.action = action;
		}

		public Thread(IRunnable runnable) : this(runnable.Run)
		{
		}

		public virtual void Run() => action?.Invoke();

		/// <summary>
		/// A .NET background thread does not keep the process alive, while a Java thread is
		/// non-daemon by default.
		/// </summary>
		public void Start() => new System.Threading.Thread(() => Run()) { IsBackground = true }.Start();

		public static void Sleep(long time) => System.Threading.Thread.Sleep((int)time);

		public static IUncaughtExceptionHandler DefaultUncaughtExceptionHandler
		{
			get => defaultHandler;
			set => defaultHandler = value;
		}

		public partial interface IUncaughtExceptionHandler : IJavaObject
		{
			void UncaughtException(Thread t, Throwable e);
		}
	}

	public static partial class JavaSystem
	{
		public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

		public static long NanoTime() => System.Diagnostics.Stopwatch.GetTimestamp() * (1_000_000_000L / System.Diagnostics.Stopwatch.Frequency);

		public static void Exit(int status) => Environment.Exit(status);

		public static string GetProperty(string name)
		{
			switch (name)
			{
				case "http.agent": return "Dalvik/2.1.0 (Linux; U; Android 10)";
				case "line.separator": return "\n";
				case "file.separator": return "/";
				case "os.name": return "Linux";
				case "os.version": return Environment.OSVersion.Version.ToString();
				case "java.vm.version": return "2.1.0";
				default: return Environment.GetEnvironmentVariable(name);
			}
		}

		public static string GetProperty(string name, string defaultValue) => GetProperty(name) ?? defaultValue;
	}

	public static partial class Math
	{
		public static double Pow(double a, double b) => System.Math.Pow(a, b);

		public static double Sqrt(double a) => System.Math.Sqrt(a);

		public static double Abs(double a) => System.Math.Abs(a);
	}
}
