// Stand-in for java.util's Enumeration (as KeyStore.aliases() gives it) and NoSuchElementException.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Util
{
	public partial interface IEnumeration : IJavaObject
	{
		bool HasMoreElements { get; }
		Java.Lang.Object NextElement();
	}

	internal sealed class ListEnumeration : Java.Lang.Object, IEnumeration
	{
		readonly IEnumerator<Java.Lang.Object> items;
		bool hasNext;

		public ListEnumeration(IEnumerable<Java.Lang.Object> items)
		{
			this.items = items.GetEnumerator();
			hasNext = this.items.MoveNext();
		}

		public bool HasMoreElements => hasNext;

		public Java.Lang.Object NextElement()
		{
			if (!hasNext)
				throw new NoSuchElementException();
			var current = items.Current;
			hasNext = items.MoveNext();
			return current;
		}
	}

	public partial class NoSuchElementException : Java.Lang.RuntimeException
	{
	}
}
