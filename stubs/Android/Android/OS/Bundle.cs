// Stand-in for Android.OS.Bundle: a string-keyed bag of values.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
	public sealed partial class Bundle : Java.Lang.Object, IParcelable
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public Bundle()
		{
		}

		public Bundle(Bundle b)
		{
			// A null b gives an empty bundle here; Android's copy constructor throws
			// NullPointerException.
			if (b != null)
				foreach (var pair in b.values)
					values[pair.Key] = pair.Value;
		}

		public ICollection<string> KeySet() => values.Keys;

		public bool ContainsKey(string key) => values.ContainsKey(key);

		public bool IsEmpty => values.Count == 0;

		public int Size() => values.Count;

		public void Remove(string key) => values.Remove(key);

		public void Clear() => values.Clear();

		public void PutAll(Bundle bundle)
		{
			foreach (var pair in bundle.values)
				values[pair.Key] = pair.Value;
		}

		public Java.Lang.Object Get(string key) => Java.Lang.Object.FromValue(Value(key));

		/// <summary>
		/// Android bundles accept a null key as an ordinary key. Here a null key always reads as
		/// absent, and Put with a null key throws ArgumentNullException from the Dictionary.
		/// </summary>
		internal object Value(string key) => key != null && values.TryGetValue(key, out var v) ? v : null;

		internal void Put(string key, object value) => values[key] = value;

		T Read<T>(string key, T defaultValue) => Value(key) is T v ? v : defaultValue;

		public void PutString(string key, string value) => Put(key, value);
		public string GetString(string key) => Read<string>(key, null);
		public string GetString(string key, string defaultValue) => Read(key, defaultValue);
		public void PutInt(string key, int value) => Put(key, value);
		public int GetInt(string key) => Read(key, 0);
		public int GetInt(string key, int defaultValue) => Read(key, defaultValue);
		public void PutLong(string key, long value) => Put(key, value);
		public long GetLong(string key) => Read(key, 0L);
		public long GetLong(string key, long defaultValue) => Read(key, defaultValue);
		public void PutBoolean(string key, bool value) => Put(key, value);
		public bool GetBoolean(string key) => Read(key, false);
		public bool GetBoolean(string key, bool defaultValue) => Read(key, defaultValue);
		public void PutDouble(string key, double value) => Put(key, value);
		public double GetDouble(string key) => Read(key, 0d);
		public double GetDouble(string key, double defaultValue) => Read(key, defaultValue);
		public void PutFloat(string key, float value) => Put(key, value);
		public float GetFloat(string key) => Read(key, 0f);
		public float GetFloat(string key, float defaultValue) => Read(key, defaultValue);
		public void PutBundle(string key, Bundle value) => Put(key, value);
		public Bundle GetBundle(string key) => Read<Bundle>(key, null);
		public void PutStringArrayList(string key, IList<string> value) => Put(key, value);
		public IList<string> GetStringArrayList(string key) => Read<IList<string>>(key, null);
		public void PutStringArray(string key, string[] value) => Put(key, value);
		public string[] GetStringArray(string key) => Read<string[]>(key, null);
		public void PutIntArray(string key, int[] value) => Put(key, value);
		public int[] GetIntArray(string key) => Read<int[]>(key, null);
		public void PutSerializable(string key, Java.IO.ISerializable value) => Put(key, value);
		public Java.IO.ISerializable GetSerializable(string key) => Read<Java.IO.ISerializable>(key, null);
		public void PutParcelable(string key, IParcelable value) => Put(key, value);
		public Java.Lang.Object GetParcelable(string key) => Read<Java.Lang.Object>(key, null);
		public void PutParcelableArrayList(string key, IList<IParcelable> value) => Put(key, value);
		public IList<IParcelable> GetParcelableArrayList(string key) => Read<IList<IParcelable>>(key, null);
	}

	public partial interface IParcelable : Android.Runtime.IJavaObject
	{
	}
}
