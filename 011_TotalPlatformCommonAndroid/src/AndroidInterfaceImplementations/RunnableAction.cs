/*
 * Wraps .NET delegates as Java IRunnable objects for Android APIs that take a Runnable.
 */
using EAction = System.Action;

namespace TotalPlatformCommon.Android.AndroidInterfaceImplementations
{
    public class RunnableAction : Java.Lang.Object, Java.Lang.IRunnable
    {
        private readonly EAction action;

        public RunnableAction(EAction action) : base()
            => this.action = action;

        public void Run()
            => action.Invoke();
    }

    public class RunnableAction<T> : RunnableAction
    {
        /// <summary>
        /// Captures the argument in a parameterless closure, so the inherited Run calls
        /// actionWithArg with arg.
        /// </summary>
        public RunnableAction(System.Action<T> actionWithArg, T arg) : base(() => actionWithArg.Invoke(arg))
        { }
    }
}
