// Stand-in for Java.Interop's attributes (JavaTypeParameters, Export), EventHelper (the listener
// bookkeeping behind a binding's C# events) and TypeManager (package-to-type mappings of a binding).
using System;
using System.Collections.Generic;

namespace Java.Interop
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false)]
	public sealed partial class JavaTypeParametersAttribute : Attribute
	{
		public JavaTypeParametersAttribute(string[] typeParameters)
		{
			TypeParameters = typeParameters;
		}

		public string[] TypeParameters { get; }
	}

	// Makes a managed method callable from Java under the given name (the method's own name when none).
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
	public sealed partial class ExportAttribute : Attribute
	{
		public ExportAttribute()
		{
		}

		public ExportAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	public static partial class EventHelper
	{
		// The first handler creates the implementor and hands it to the Java object; later handlers are
		// added to the same implementor.
		public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
			where TImplementor : Java.Lang.Object, TInterface
		{
			TImplementor impl = null;
			if (implementor == null || !TryGetTarget(implementor, out impl))
			{
				impl = creator();
				implementor = new WeakReference(impl, true);
				setListener(impl);
			}
			add(impl);
		}

		// The handler is removed; once the implementor has none left it is taken off the Java object.
		public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
			where TImplementor : Java.Lang.Object, TInterface
		{
			if (implementor == null || !TryGetTarget(implementor, out TImplementor impl))
				return;
			remove(impl);
			if (empty(impl))
			{
				unsetListener(impl);
				impl.Dispose();
				implementor = null;
			}
		}

		static bool TryGetTarget<TImplementor>(WeakReference reference, out TImplementor target) where TImplementor : class
		{
			target = reference.Target as TImplementor;
			return target != null;
		}
	}

	public static partial class TypeManager
	{
		static readonly List<KeyValuePair<string, Converter<string, Type>>> packages = new List<KeyValuePair<string, Converter<string, Type>>>();

		public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
		{
			lock (TypeManager.packages)
				for (int i = 0; i < packages.Length && i < lookups.Length; i++)
					TypeManager.packages.Add(new KeyValuePair<string, Converter<string, Type>>(packages[i], lookups[i]));
		}

		// A mapping is "java/type/Name:Managed.Type, Assembly".
		public static string LookupTypeMapping(string[] mappings, string javaType)
		{
			foreach (var mapping in mappings)
			{
				int colon = mapping.IndexOf(':');
				if (colon > 0 && string.CompareOrdinal(mapping, 0, javaType, 0, colon) == 0 && javaType.Length == colon)
					return mapping.Substring(colon + 1);
			}
			return null;
		}
	}
}
