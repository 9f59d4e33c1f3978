using System.Collections.Generic;
using System;
using TinyIoC;
using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace TotalPlatformCommon.Shared
{
    /// <summary>
    /// The app-wide container, kept in TinyIoCContainer.Current so code that resolves through
    /// TinyIoC directly sees the same registrations.
    /// </summary>
    public class IoCContainer : IIoCContainer
    {
        private static readonly IoCContainer current = new IoCContainer(TinyIoCContainer.Current);

        private readonly TinyIoCContainer container;

        public IoCContainer(TinyIoCContainer container)
        {
            this.container = container;
        }

        public static IoCContainer Current => current;

        public T Resolve<T>() where T : class
        {
            return (T)container.Resolve(typeof(T));
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            var found = container.TryResolve(typeof(T), null, out var instance);
            resolved = instance as T;
            return found && resolved != null;
        }

        public bool CanResolve<T>() where T : class
        {
            return container.CanResolve(typeof(T));
        }

        /// <summary>
        /// Builds a new object each time, resolving its constructor parameters from the
        /// container; the object itself is not registered.
        /// </summary>
        public T Construct<T>() where T : class
        {
            return (T)container.Construct(typeof(T));
        }

        /// <summary>
        /// Builds a new object of the type; constructor parameters named in the arguments take
        /// those values, the others are resolved.
        /// </summary>
        public object Construct(Type type, IDictionary<string, object> constructorArgs)
        {
            return container.Construct(type, constructorArgs);
        }

        public void Register<T>(T instance) where T : class
        {
            container.Register(typeof(T), instance);
        }

        public void RegisterSingleton<T>() where T : class
        {
            container.Register(typeof(T), typeof(T), true);
        }

        public void RegisterSingleton<TInterface, TImplementation>() where TInterface : class where TImplementation : class, TInterface
        {
            container.Register(typeof(TInterface), typeof(TImplementation), true);
        }

        public void RegisterSingleton<TInterface, TImplementation>(TImplementation instance) where TInterface : class where TImplementation : class, TInterface
        {
            container.Register(typeof(TInterface), instance);
        }

        /// <summary>
        /// The factory runs once, on first resolve; its result is kept.
        /// </summary>
        public void RegisterSingleton<TInterface>(Func<IIoCContainer, TInterface> factory) where TInterface : class
        {
            var instanceLock = new object();
            TInterface instance = null;
            container.Register(typeof(TInterface), c =>
            {
                lock (instanceLock)
                {
                    return instance ??= factory(this);
                }
            });
        }

        public void RegisterMultiCastInstance<T>() where T : class
        {
            container.Register(typeof(T), typeof(T), false);
        }

        public void RegisterMultiCastInstance<TInterface, TImplementation>() where TInterface : class where TImplementation : class, TInterface
        {
            container.Register(typeof(TInterface), typeof(TImplementation), false);
        }

        public void RegisterMultiCastInstance<TInterface, TImplementation>(string name) where TInterface : class where TImplementation : class, TInterface
        {
            container.Register(typeof(TInterface), typeof(TImplementation), false, name);
        }
    }
}
