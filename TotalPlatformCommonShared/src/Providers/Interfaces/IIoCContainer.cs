using System;

namespace TotalPlatformCommon.Shared.Providers.Interfaces
{
    /// <summary>
    /// Registers and resolves the app's services. Singletons are built once on first resolve,
    /// multicast instances on every resolve; named multicast registrations are told apart by key.
    /// </summary>
    public interface IIoCContainer
    {
        T Resolve<T>() where T : class;

        bool TryResolve<T>(out T resolved) where T : class;

        bool CanResolve<T>() where T : class;

        T Construct<T>() where T : class;

        void Register<T>(T instance) where T : class;

        void RegisterSingleton<T>() where T : class;

        void RegisterSingleton<TInterface, TImplementation>() where TInterface : class where TImplementation : class, TInterface;

        void RegisterSingleton<TInterface, TImplementation>(TImplementation instance) where TInterface : class where TImplementation : class, TInterface;

        void RegisterSingleton<TInterface>(Func<IIoCContainer, TInterface> factory) where TInterface : class;

        void RegisterMultiCastInstance<T>() where T : class;

        void RegisterMultiCastInstance<TInterface, TImplementation>() where TInterface : class where TImplementation : class, TInterface;

        void RegisterMultiCastInstance<TInterface, TImplementation>(string name) where TInterface : class where TImplementation : class, TInterface;
    }
}
