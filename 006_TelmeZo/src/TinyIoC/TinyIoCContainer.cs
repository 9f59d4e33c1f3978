using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TinyIoC
{
    /// <summary>
    /// The container behind IoCContainer: maps a registered type (and optional name) to a factory,
    /// builds classes through their greediest resolvable constructor, and by default also builds
    /// unregistered concrete classes (UnregisteredResolutionActions.AttemptResolve).
    /// </summary>
    public sealed class TinyIoCContainer
    {
        private static readonly TinyIoCContainer current = new TinyIoCContainer();

        private readonly object registrationsLock = new object();
        private readonly Dictionary<(Type, string), Func<TinyIoCContainer, object>> registrations = new Dictionary<(Type, string), Func<TinyIoCContainer, object>>();

        public static TinyIoCContainer Current => current;

        /// <summary>
        /// A later registration of the same type and name replaces the earlier one.
        /// </summary>
        public void Register(Type registerType, Func<TinyIoCContainer, object> factory, string name = null)
        {
            lock (registrationsLock)
            {
                registrations[(registerType, name ?? string.Empty)] = factory;
            }
        }

        public void Register(Type registerType, object instance, string name = null)
        {
            Register(registerType, c => instance, name);
        }

        /// <summary>
        /// A singleton is built on first resolve and then kept; a multi-instance registration
        /// builds a new object on every resolve.
        /// </summary>
        public void Register(Type registerType, Type registerImplementation, bool singleton, string name = null)
        {
            if (singleton)
            {
                var instanceLock = new object();
                object instance = null;
                Register(registerType, c =>
                {
                    lock (instanceLock)
                    {
                        return instance ??= c.Construct(registerImplementation);
                    }
                }, name);
            }
            else
            {
                Register(registerType, c => c.Construct(registerImplementation), name);
            }
        }

        public T Resolve<T>() where T : class
        {
            return (T)Resolve(typeof(T));
        }

        public object Resolve(Type resolveType, string name = null)
        {
            if (TryResolve(resolveType, name, out var resolved))
            {
                return resolved;
            }
            throw new InvalidOperationException($"Unable to resolve type: {resolveType.FullName}");
        }

        public bool TryResolve(Type resolveType, string name, out object resolved)
        {
            var factory = GetFactory(resolveType, name);
            if (factory != null)
            {
                resolved = factory(this);
                return resolved != null;
            }
            if (IsConstructable(resolveType) && GetConstructor(resolveType) != null)
            {
                resolved = Construct(resolveType);
                return true;
            }
            resolved = null;
            return false;
        }

        public bool CanResolve(Type resolveType, string name = null)
        {
            return GetFactory(resolveType, name) != null || (IsConstructable(resolveType) && GetConstructor(resolveType) != null);
        }

        /// <summary>
        /// Builds a new object of the given class, resolving its constructor parameters.
        /// </summary>
        public object Construct(Type implementationType)
        {
            return Construct(implementationType, null);
        }

        /// <summary>
        /// As Construct, but parameters whose names are in the overloads take the given values;
        /// only constructors that can take every given name are considered.
        /// </summary>
        public object Construct(Type implementationType, IDictionary<string, object> parameterOverloads)
        {
            var overloads = parameterOverloads ?? new Dictionary<string, object>();
            var constructor = GetConstructor(implementationType, overloads)
                ?? throw new InvalidOperationException($"Unable to construct type: {implementationType.FullName}");
            var arguments = constructor.GetParameters()
                .Select(p => overloads.TryGetValue(p.Name, out var value) ? value
                    : p.HasDefaultValue && !CanResolve(p.ParameterType) ? p.DefaultValue
                    : Resolve(p.ParameterType))
                .ToArray();
            return constructor.Invoke(arguments);
        }

        private Func<TinyIoCContainer, object> GetFactory(Type resolveType, string name)
        {
            lock (registrationsLock)
            {
                registrations.TryGetValue((resolveType, name ?? string.Empty), out var factory);
                return factory;
            }
        }

        private static bool IsConstructable(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && type != typeof(string) && !typeof(Delegate).IsAssignableFrom(type);
        }

        private ConstructorInfo GetConstructor(Type implementationType, IDictionary<string, object> parameterOverloads = null)
        {
            var overloads = parameterOverloads ?? new Dictionary<string, object>();
            return implementationType.GetConstructors()
                .Where(c => overloads.Keys.All(name => c.GetParameters().Any(p => p.Name == name)))
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => overloads.ContainsKey(p.Name) || p.HasDefaultValue || GetFactory(p.ParameterType, null) != null || (IsConstructable(p.ParameterType) && p.ParameterType != implementationType)));
        }
    }
}
