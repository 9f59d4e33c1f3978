// Stand-in for Android.Content.ISharedPreferences: named preference sets kept as JSON files under
// <data>/shared_prefs/NAME.json (strings, ints, longs, floats, booleans, string sets), with change listeners.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.App;
using Android.Runtime;

namespace Android.Content
{
	public partial interface ISharedPreferences : IJavaObject
	{
		IDictionary<string, object> All { get; }
		bool Contains(string key);
		ISharedPreferencesEditor Edit();
		bool GetBoolean(string key, bool defValue);
		float GetFloat(string key, float defValue);
		int GetInt(string key, int defValue);
		long GetLong(string key, long defValue);
		string GetString(string key, string defValue);
		ICollection<string> GetStringSet(string key, ICollection<string> defValues);
		void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
		void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
	}

	public partial interface ISharedPreferencesEditor : IJavaObject
	{
		void Apply();
		ISharedPreferencesEditor Clear();
		bool Commit();
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor PutFloat(string key, float value);
		ISharedPreferencesEditor PutInt(string key, int value);
		ISharedPreferencesEditor PutLong(string key, long value);
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values);
		ISharedPreferencesEditor Remove(string key);
	}

	public partial interface ISharedPreferencesOnSharedPreferenceChangeListener : IJavaObject
	{
		void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key);
	}

	public enum FileCreationMode
	{
		Private = 0,
		WorldReadable = 1,
		WorldWriteable = 2,
		Append = 32768,
		MultiProcess = 4,
	}

	public sealed partial class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener>();
		readonly string path;

		SharedPreferences(string path)
		{
			this.path = path;
			if (File.Exists(path))
				Load(File.ReadAllText(path));
		}

		/// <summary>The preference set of that name, read from its file the first time.</summary>
		public static SharedPreferences Open(string name)
		{
			string dir = Path.Combine(AndroidRuntime.DataDirectory, "shared_prefs");
			string path = Path.Combine(dir, name + ".json");
			lock (open)
			{
				if (!open.TryGetValue(path, out var prefs))
				{
					Directory.CreateDirectory(dir);
					open[path] = prefs = new SharedPreferences(path);
				}
				return prefs;
			}
		}

		void Load(string json)
		{
			using var doc = JsonDocument.Parse(json);
			foreach (var p in doc.RootElement.EnumerateObject())
			{
				string type = p.Value.GetProperty("type").GetString();
				var v = p.Value.GetProperty("value");
				values[p.Name] = type switch
				{
					"string" => v.GetString(),
					"int" => v.GetInt32(),
					"long" => v.GetInt64(),
					"float" => v.GetSingle(),
					"boolean" => v.GetBoolean(),
					"set" => (object)new HashSet<string>(v.EnumerateArray().Select(e => e.GetString())),
					_ => null,
				};
			}
		}

		void Save()
		{
			using var stream = new MemoryStream();
			using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
			{
				w.WriteStartObject();
				foreach (var pair in values)
				{
					w.WriteStartObject(pair.Key);
					switch (pair.Value)
					{
						case string s: w.WriteString("type", "string"); w.WriteString("value", s); break;
						case int i: w.WriteString("type", "int"); w.WriteNumber("value", i); break;
						case long l: w.WriteString("type", "long"); w.WriteNumber("value", l); break;
						case float f: w.WriteString("type", "float"); w.WriteNumber("value", f); break;
						case bool b: w.WriteString("type", "boolean"); w.WriteBoolean("value", b); break;
						case ICollection<string> set:
							w.WriteString("type", "set");
							w.WriteStartArray("value");
							foreach (string s in set)
								w.WriteStringValue(s);
							w.WriteEndArray();
							break;
					}
					w.WriteEndObject();
				}
				w.WriteEndObject();
			}
			string tmp = path + ".tmp";
			File.WriteAllBytes(tmp, stream.ToArray());
			File.Move(tmp, path, true);
		}

		public IDictionary<string, object> All
		{
			get
			{
				lock (values)
					return new Dictionary<string, object>(values);
			}
		}

		public bool Contains(string key)
		{
			lock (values)
				return values.ContainsKey(key);
		}

		T Get<T>(string key, T defValue)
		{
			lock (values)
			{
				if (!values.TryGetValue(key, out object v) || v == null)
					return defValue;
				if (v is T t)
					return t;
				throw new Java.Lang.ClassCastException(v.GetType().Name + " cannot be cast to " + typeof(T).Name);
			}
		}

		public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

		public float GetFloat(string key, float defValue) => Get(key, defValue);

		public int GetInt(string key, int defValue) => Get(key, defValue);

		public long GetLong(string key, long defValue) => Get(key, defValue);

		public string GetString(string key, string defValue) => Get(key, defValue);

		public ICollection<string> GetStringSet(string key, ICollection<string> defValues) => Get(key, defValues);

		public ISharedPreferencesEditor Edit() => new Editor(this);

		/// <summary>
		/// Listeners are held strongly, and a listener registered twice is called twice; Android
		/// keeps them in a weak map, once each.
		/// </summary>
		public void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener) => listeners.Add(listener);

		public void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener) => listeners.Remove(listener);

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences prefs;
			readonly Dictionary<string, object> changes = new Dictionary<string, object>();
			readonly HashSet<string> removed = new HashSet<string>();
			bool clear;

			public Editor(SharedPreferences prefs)
			{
				this.prefs = prefs;
			}

			ISharedPreferencesEditor Put(string key, object value)
			{
				changes[key] = value;
				return this;
			}

			public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
			public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
			public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
			public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
			public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
			public ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values) => Put(key, values == null ? null : new HashSet<string>(values));

			public ISharedPreferencesEditor Remove(string key)
			{
				removed.Add(key);
				return this;
			}

			public ISharedPreferencesEditor Clear()
			{
				clear = true;
				return this;
			}

			public bool Commit()
			{
				var changed = new List<string>();
				lock (prefs.values)
				{
					if (clear)
						prefs.values.Clear();
					foreach (string key in removed)
						if (prefs.values.Remove(key))
							changed.Add(key);
					// Removals are applied before puts, so a key that is both removed and put in
					// one editor ends up set, whatever the call order; Android keeps the later
					// call, so Put followed by Remove deletes the key there.
					foreach (var pair in changes)
					{
						if (pair.Value == null)
							prefs.values.Remove(pair.Key);
						else
							prefs.values[pair.Key] = pair.Value;
						// Every put key is reported to listeners even when its value did not
						// change, whereas Android skips keys whose new value equals the old one.
						changed.Add(pair.Key);
					}
					prefs.Save();
				}
				foreach (string key in changed)
					foreach (var l in prefs.listeners.ToArray())
						l.OnSharedPreferenceChanged(prefs, key);
				return true;
			}

			/// <summary>
			/// Apply writes the file before returning, just as Commit does; Android's Apply updates
			/// memory at once and writes to disk in the background.
			/// </summary>
			public void Apply() => Commit();
		}
	}
}
