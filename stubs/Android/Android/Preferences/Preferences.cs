// Stand-in for Android.Preferences: default shared preferences, and the preference screens of a
// PreferenceFragment read from the app's Resources/xml files (PreferenceScreen, PreferenceCategory,
// EditTextPreference, ListPreference, CheckBoxPreference/SwitchPreference, Preference), shown as a list of
// title/summary rows, a check box's row with its box ticked or not. The host taps a row (PerformClick) or sets a value (ChangeValue) as a person would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Preferences
{
	public static partial class PreferenceManager
	{
		public static ISharedPreferences GetDefaultSharedPreferences(Context context) => context.GetSharedPreferences((context?.PackageName ?? Android.Content.PM.PackageManager.AppPackageName) + "_preferences", FileCreationMode.Private);
	}

	public partial class Preference : Java.Lang.Object
	{
		IPreferenceChangeListener changeListener;

		public Preference(Context context)
		{
			Context = context;
		}

		public Context Context { get; }

		public string Key { get; set; }

		public string Title { get; set; }

		public string Summary { get; set; }

		public bool Enabled { get; set; } = true;

		public bool Selectable { get; set; } = true;

		public string DefaultValue { get; set; }

		public PreferenceGroup Parent { get; internal set; }

		public ISharedPreferences SharedPreferences => PreferenceManager.GetDefaultSharedPreferences(Context);

		public event EventHandler<PreferenceChangeEventArgs> PreferenceChange;

		public event EventHandler<PreferenceClickEventArgs> PreferenceClick;

		public void SetOnPreferenceChangeListener(IPreferenceChangeListener listener) => changeListener = listener;

		/// <summary>A tap on the preference's row.</summary>
		public virtual void PerformClick()
		{
			// Only Enabled is checked: Android also skips the click when the preference is not
			// selectable, but this stub ignores Selectable here.
			if (!Enabled)
				return;
			PreferenceClick?.Invoke(this, new PreferenceClickEventArgs(true, this));
			OnClick();
		}

		protected virtual void OnClick()
		{
		}

		/// <summary>A new value entered for the preference: the listeners may refuse it, else it is stored.</summary>
		public bool ChangeValue(object newValue)
		{
			if (changeListener != null && !changeListener.OnPreferenceChange(this, Java.Lang.Object.FromValue(newValue)))
				return false;
			if (PreferenceChange != null)
			{
				var args = new PreferenceChangeEventArgs(true, this, Java.Lang.Object.FromValue(newValue));
				PreferenceChange(this, args);
				if (!args.Handled)
					return false;
			}
			Persist(newValue);
			return true;
		}

		protected virtual void Persist(object value)
		{
			if (Key == null)
				return;
			var editor = SharedPreferences.Edit();
			switch (value)
			{
				case bool b: editor.PutBoolean(Key, b); break;
				case int i: editor.PutInt(Key, i); break;
				// Floats, longs and any other type are stored as strings, unlike Android, which
				// has typed persist calls for floats and longs.
				default: editor.PutString(Key, value?.ToString()); break;
			}
			editor.Commit();
		}

		public partial interface IPreferenceChangeListener : Android.Runtime.IJavaObject
		{
			bool OnPreferenceChange(Preference preference, Java.Lang.Object newValue);
		}

		public partial class PreferenceChangeEventArgs : EventArgs
		{
			public PreferenceChangeEventArgs(bool handled, Preference preference, Java.Lang.Object newValue)
			{
				Handled = handled;
				Preference = preference;
				NewValue = newValue;
			}

			public bool Handled { get; set; }

			public Preference Preference { get; }

			public Java.Lang.Object NewValue { get; }
		}

		public partial class PreferenceClickEventArgs : EventArgs
		{
			public PreferenceClickEventArgs(bool handled, Preference preference)
			{
				Handled = handled;
				Preference = preference;
			}

			public bool Handled { get; set; }

			public Preference Preference { get; }
		}
	}

	public partial class EditTextPreference : Preference
	{
		/// <summary>
		/// A tap opens no dialog here, because OnClick is the empty base one, unlike Android; a
		/// text comes in only through ChangeValue or Text.
		/// </summary>
		public EditTextPreference(Context context) : base(context)
		{
		}

		public string Text
		{
			get => SharedPreferences.GetString(Key, DefaultValue);
			set => Persist(value);
		}
	}

	public partial class ListPreference : Preference
	{
		/// <summary>
		/// A tap opens no choice dialog here, unlike Android; a value comes in only through
		/// ChangeValue or Value.
		/// </summary>
		public ListPreference(Context context) : base(context)
		{
		}

		public string[] Entries { get; set; }

		public string[] EntryValues { get; set; }

		public string Value
		{
			get => SharedPreferences.GetString(Key, DefaultValue);
			set => Persist(value);
		}
	}

	public partial class CheckBoxPreference : Preference
	{
		public CheckBoxPreference(Context context) : base(context)
		{
		}

		public bool Checked
		{
			get => SharedPreferences.GetBoolean(Key, DefaultValue == "true");
			set => Persist(value);
		}

		protected override void OnClick() => ChangeValue(!Checked);
	}

	public partial class PreferenceGroup : Preference
	{
		readonly List<Preference> preferences = new List<Preference>();

		public PreferenceGroup(Context context) : base(context)
		{
		}

		public int PreferenceCount => preferences.Count;

		public Preference GetPreference(int index) => preferences[index];

		public bool AddPreference(Preference preference)
		{
			// Unlike Android, adding a preference, like RemoveAll, does not raise Changed, so a
			// list already shown is not refreshed until a removal or a new resource load.
			preferences.Add(preference);
			preference.Parent = this;
			return true;
		}

		public bool RemovePreference(Preference preference)
		{
			if (!preferences.Remove(preference))
				return false;
			preference.Parent = null;
			Changed?.Invoke();
			return true;
		}

		public void RemoveAll() => preferences.Clear();

		public Preference FindPreference(string key)
		{
			// Only the children are matched: Android also returns the group itself when its own
			// key matches, but this stub never does.
			foreach (var p in preferences)
			{
				if (p.Key == key)
					return p;
				if (p is PreferenceGroup g && g.FindPreference(key) is Preference found)
					return found;
			}
			return null;
		}

		internal IEnumerable<Preference> Flatten()
		{
			foreach (var p in preferences)
			{
				yield return p;
				if (p is PreferenceGroup g)
					foreach (var inner in g.Flatten())
						yield return inner;
			}
		}

		internal Action Changed;
	}

	public partial class PreferenceCategory : PreferenceGroup
	{
		public PreferenceCategory(Context context) : base(context)
		{
		}
	}

	public sealed partial class PreferenceScreen : PreferenceGroup
	{
		public PreferenceScreen(Context context) : base(context)
		{
		}
	}

	public abstract partial class PreferenceFragment : Fragment
	{
		ListView list;

		public PreferenceScreen PreferenceScreen { get; private set; }

		public void AddPreferencesFromResource(int preferencesResId)
		{
			var root = ResourceFiles.LoadXml(Activity, preferencesResId, "xml").Root;
			PreferenceScreen ??= new PreferenceScreen(Activity);
			foreach (var e in root.Elements())
				PreferenceScreen.AddPreference(Read(e));
			Watch(PreferenceScreen);
			Refresh();
		}

		Preference Read(XElement e)
		{
			Preference p;
			switch (e.Name.LocalName)
			{
				case "PreferenceCategory":
					var category = new PreferenceCategory(Activity);
					foreach (var child in e.Elements())
						category.AddPreference(Read(child));
					p = category;
					break;
				// A nested screen is read into the tree and its children are later shown inline in
				// the same list, whereas Android shows it as one row that opens a screen of its
				// own.
				case "PreferenceScreen":
					var screen = new PreferenceScreen(Activity);
					foreach (var child in e.Elements())
						screen.AddPreference(Read(child));
					p = screen;
					break;
				case "EditTextPreference":
					p = new EditTextPreference(Activity);
					break;
				case "ListPreference":
					p = new ListPreference(Activity)
					{
						Entries = ArrayOf(ResourceFiles.Attr(e, "entries")),
						EntryValues = ArrayOf(ResourceFiles.Attr(e, "entryValues")),
					};
					break;
				case "CheckBoxPreference":
				case "SwitchPreference":
					p = new CheckBoxPreference(Activity);
					break;
				// Any other element name, such as a custom preference class, becomes a plain
				// Preference, whereas Android inflates the class named.
				default:
					p = new Preference(Activity);
					break;
			}
			// Only key, title, summary, defaultValue and enabled are read from the element; any
			// other attribute is ignored in this stub.
			p.Key = ResourceFiles.Attr(e, "key");
			p.Title = ResourceFiles.Text(Activity, e, "title");
			p.Summary = ResourceFiles.Text(Activity, e, "summary");
			p.DefaultValue = ResourceFiles.Text(Activity, e, "defaultValue");
			if (ResourceFiles.Attr(e, "enabled") == "false")
				p.Enabled = false;
			return p;
		}

		string[] ArrayOf(string reference)
		{
			int id = ResourceFiles.ResolveReference(reference);
			return id == 0 ? null : Activity.Resources.GetStringArray(id);
		}

		void Watch(PreferenceGroup group)
		{
			group.Changed = Refresh;
			foreach (var g in group.Flatten().OfType<PreferenceGroup>())
				g.Changed = Refresh;
		}

		public Preference FindPreference(string key) => PreferenceScreen?.FindPreference(key);

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			list = new ListView(Activity) { Id = Android.Resource.Id.List };
			list.ItemClick += (s, e) =>
			{
				(list.GetItemAtPosition(e.Position) as Row)?.Preference.PerformClick();
				(list.Adapter as BaseAdapter)?.NotifyDataSetChanged();
			};
			Refresh();
			return list;
		}

		/// <summary>The preferences shown, in order (categories included).</summary>
		public IList<Preference> ShownPreferences => PreferenceScreen?.Flatten().ToList() ?? new List<Preference>();

		void Refresh()
		{
			if (list == null || PreferenceScreen == null)
				return;
			list.Adapter = new RowAdapter(Activity, ShownPreferences.Select(p => new Row(p)).ToList());
		}

		sealed class Row : Java.Lang.Object
		{
			public Row(Preference preference)
			{
				Preference = preference;
			}

			public Preference Preference { get; }

			public override string ToString() => Preference.Title + (Preference.Summary != null ? " - " + Preference.Summary : "");
		}

		sealed class RowAdapter : BaseAdapter
		{
			readonly Context context;
			readonly List<Row> rows;

			public RowAdapter(Context context, List<Row> rows)
			{
				this.context = context;
				this.rows = rows;
			}

			public override int Count => rows.Count;

			public override Java.Lang.Object GetItem(int position) => rows[position];

			public override long GetItemId(int position) => position;

			public override View GetView(int position, View convertView, ViewGroup parent)
			{
				var p = rows[position].Preference;
				var row = new LinearLayout(context) { Orientation = Android.Widget.Orientation.Vertical, Enabled = p.Enabled };
				row.AddView(new TextView(context) { Id = Android.Resource.Id.Title, Text = p.Title });
				if (!(p is PreferenceGroup))
					row.AddView(new TextView(context) { Id = Android.Resource.Id.Summary, Text = p.Summary });
				if (p is CheckBoxPreference box)
					row.AddView(new CheckBox(context) { Checked = box.Checked, Clickable = false });
				return row;
			}
		}
	}
}
