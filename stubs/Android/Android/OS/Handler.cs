// Stand-in for Android.OS.Handler and Looper: work is posted to the UI thread's SynchronizationContext,
// which the host captures at start (Looper.Prepare) and runs as the main loop.
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.Runtime;

namespace Android.OS
{
	public partial class Handler : Java.Lang.Object
	{
		readonly Looper looper;

		public Handler()
		{
			// Android throws when the calling thread has no looper; this stub falls back to the
			// main looper, then to a shared looper on a bare SynchronizationContext.
			looper = Looper.MyLooper() ?? Looper.MainLooper ?? Looper.Default;
		}

		public Handler(Looper looper)
		{
			this.looper = looper;
		}

		protected Handler(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			looper = Looper.MainLooper ?? Looper.Default;
		}

		public Looper Looper => looper;

		public bool Post(Action action)
		{
			looper.Post(action, 0);
			return true;
		}

		public bool Post(Java.Lang.IRunnable r) => Post(r.Run);

		public bool PostDelayed(Action action, long delayMillis)
		{
			looper.Post(action, delayMillis);
			return true;
		}

		public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) => PostDelayed(r.Run, delayMillis);

		public void RemoveCallbacks(Action action) => looper.Remove(action);

		public void RemoveCallbacks(Java.Lang.IRunnable r) => looper.Remove(r.Run);

		/// <summary>
		/// The token is ignored and every pending callback is cancelled, whereas Android removes
		/// only the callbacks and messages tagged with a non-null token.
		/// </summary>
		public void RemoveCallbacksAndMessages(Java.Lang.Object token) => looper.RemoveAll();

		internal static void PostToMain(Action action, long delayMillis) => (Looper.MainLooper ?? Looper.Default).Post(action, delayMillis);
	}

	public sealed partial class Looper : Java.Lang.Object
	{
		static Looper main;
		static readonly ThreadLocal<Looper> current = new ThreadLocal<Looper>();
		static Looper fallback;
		readonly object gate = new object();

		Looper(SynchronizationContext context, Thread thread)
		{
			Context = context;
			Thread = thread;
		}

		/// <summary>The UI thread's context, captured by Prepare(MainLooper).</summary>
		public SynchronizationContext Context { get; }

		public Java.Lang.Thread JavaThread => null;

		public Thread Thread { get; }

		public static Looper MainLooper => main;

		public static Looper MyLooper() => current.Value;

		/// <summary>Called by the host on the UI thread once its SynchronizationContext is installed.</summary>
		public static void PrepareMainLooper()
		{
			main = new Looper(SynchronizationContext.Current ?? new SynchronizationContext(), Thread.CurrentThread);
			current.Value = main;
		}

		public static void Prepare() => current.Value ??= new Looper(SynchronizationContext.Current ?? new SynchronizationContext(), Thread.CurrentThread);

		internal static Looper Default => fallback ??= new Looper(new SynchronizationContext(), null);

		public bool IsCurrentThread => Thread == Thread.CurrentThread;

		readonly System.Collections.Generic.List<Pending> pending = new System.Collections.Generic.List<Pending>();

		sealed class Pending
		{
			public Action Action;
			public bool Cancelled;
		}

		internal void Post(Action action, long delayMillis)
		{
			var p = new Pending { Action = action };
			lock (gate)
				pending.Add(p);
			if (delayMillis <= 0)
				Context.Post(_ => Run(p), null);
			else
				Task.Delay(TimeSpan.FromMilliseconds(delayMillis)).ContinueWith(_ => Context.Post(__ => Run(p), null));
		}

		void Run(Pending p)
		{
			lock (gate)
			{
				pending.Remove(p);
				if (p.Cancelled)
					return;
			}
			p.Action();
		}

		internal void Remove(Action action)
		{
			lock (gate)
				foreach (var p in pending)
					if (p.Action == action)
						p.Cancelled = true;
		}

		internal void RemoveAll()
		{
			lock (gate)
				foreach (var p in pending)
					p.Cancelled = true;
		}
	}

	public static partial class SystemClock
	{
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

		/// <summary>
		/// Counts from the first use of SystemClock in this process, unlike Android, which counts
		/// from boot, leaving out deep sleep.
		/// </summary>
		public static long UptimeMillis() => clock.ElapsedMilliseconds;

		// Milliseconds since the machine booted, as on a phone (never near 0 when the app runs).
		public static long ElapsedRealtime() => System.Environment.TickCount64;

		public static void Sleep(long ms) => Thread.Sleep((int)ms);
	}
}
