// Stand-in for Android.Content.Intent: an action, data, extras, flags and the component (activity type)
// it names; the host's runtime (Android.App.AndroidRuntime) follows it.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	public partial class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionCall = "android.intent.action.CALL";
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string CategoryOpenable = "android.intent.category.OPENABLE";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraTitle = "android.intent.extra.TITLE";
		public const string ExtraMimeTypes = "android.intent.extra.MIME_TYPES";
		public const string ExtraHtmlText = "android.intent.extra.HTML_TEXT";
		public const string ActionPick = "android.intent.action.PICK";

		readonly List<string> categories = new List<string>();

		public Intent()
		{
		}

		public Intent(string action)
		{
			Action = action;
		}

		public Intent(string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		public Intent(Context packageContext, Type type)
		{
			ComponentType = type;
		}

		public Intent(Intent o)
		{
			Action = o.Action;
			Data = o.Data;
			Type = o.Type;
			Flags = o.Flags;
			ComponentType = o.ComponentType;
			categories.AddRange(o.categories);
			if (o.Extras != null)
				Extras = new Bundle(o.Extras);
		}

		protected Intent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public string Action { get; set; }

		public Android.Net.Uri Data { get; set; }

		public string DataString => Data?.ToString();

		public string Type { get; set; }

		public ActivityFlags Flags { get; set; }

		public Type ComponentType { get; set; }

		public Bundle Extras { get; private set; }

		public ICollection<string> Categories => categories;

		public Intent SetAction(string action)
		{
			Action = action;
			return this;
		}

		/// <summary>
		/// Leaves Type as it was, unlike Android's setData, which clears any type set before.
		/// </summary>
		public Intent SetData(Android.Net.Uri data)
		{
			Data = data;
			return this;
		}

		public Intent SetDataAndType(Android.Net.Uri data, string type)
		{
			Data = data;
			Type = type;
			return this;
		}

		/// <summary>
		/// Leaves Data as it was, unlike Android's setType, which clears any data set before.
		/// </summary>
		public Intent SetType(string type)
		{
			Type = type;
			return this;
		}

		public Intent SetClass(Context packageContext, Type type)
		{
			ComponentType = type;
			return this;
		}

		public Intent SetFlags(ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent AddFlags(ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		/// <summary>
		/// A category added twice appears twice in Categories in this stub, unlike Android, which
		/// keeps the categories as a set.
		/// </summary>
		public Intent AddCategory(string category)
		{
			categories.Add(category);
			return this;
		}

		Bundle Bag => Extras ??= new Bundle();

		public bool HasExtra(string name) => Extras != null && Extras.ContainsKey(name);

		public Intent PutExtra(string name, string value) { Bag.Put(name, value); return this; }
		public Intent PutExtra(string name, int value) { Bag.Put(name, value); return this; }
		public Intent PutExtra(string name, long value) { Bag.Put(name, value); return this; }
		public Intent PutExtra(string name, bool value) { Bag.Put(name, value); return this; }
		public Intent PutExtra(string name, double value) { Bag.Put(name, value); return this; }
		public Intent PutExtra(string name, float value) { Bag.Put(name, value); return this; }
		public Intent PutExtra(string name, string[] value) { Bag.Put(name, value); return this; }
		public Intent PutExtra(string name, int[] value) { Bag.Put(name, value); return this; }
		public Intent PutExtra(string name, Bundle value) { Bag.Put(name, value); return this; }
		public Intent PutExtra(string name, IParcelable value) { Bag.Put(name, value); return this; }
		public Intent PutExtra(string name, Java.IO.ISerializable value) { Bag.Put(name, value); return this; }
		public Intent PutStringArrayListExtra(string name, IList<string> value) { Bag.Put(name, value); return this; }

		public Intent PutExtras(Bundle extras)
		{
			Bag.PutAll(extras);
			return this;
		}

		public string GetStringExtra(string name) => Extras?.GetString(name);
		public int GetIntExtra(string name, int defaultValue) => Extras == null ? defaultValue : Extras.GetInt(name, defaultValue);
		public long GetLongExtra(string name, long defaultValue) => Extras == null ? defaultValue : Extras.GetLong(name, defaultValue);
		public bool GetBooleanExtra(string name, bool defaultValue) => Extras == null ? defaultValue : Extras.GetBoolean(name, defaultValue);
		public double GetDoubleExtra(string name, double defaultValue) => Extras == null ? defaultValue : Extras.GetDouble(name, defaultValue);
		public float GetFloatExtra(string name, float defaultValue) => Extras == null ? defaultValue : Extras.GetFloat(name, defaultValue);
		public string[] GetStringArrayExtra(string name) => Extras?.GetStringArray(name);
		public IList<string> GetStringArrayListExtra(string name) => Extras?.GetStringArrayList(name);
		public Bundle GetBundleExtra(string name) => Extras?.GetBundle(name);
		public Java.Lang.Object GetParcelableExtra(string name) => Extras?.GetParcelable(name);
		public Java.IO.ISerializable GetSerializableExtra(string name) => Extras?.GetSerializable(name);

		public void RemoveExtra(string name) => Extras?.Remove(name);

		public static Intent CreateChooser(Intent target, string title)
		{
			var chooser = new Intent("android.intent.action.CHOOSER");
			// The target is kept only in Target, not as an extra, unlike Android, which puts it in
			// the chooser's EXTRA_INTENT extra, so GetParcelableExtra for that key gives null
			// here.
			chooser.Target = target;
			chooser.PutExtra(ExtraTitle, title);
			return chooser;
		}

		public Intent Target { get; private set; }

		public override string ToString() => "Intent { " + (Action != null ? "act=" + Action + " " : "") + (Data != null ? "dat=" + Data + " " : "") + (ComponentType != null ? "cmp=" + ComponentType.FullName + " " : "") + "}";
	}

	[Flags]
	public enum ActivityFlags
	{
		NoHistory = 0x40000000,
		SingleTop = 0x20000000,
		NewTask = 0x10000000,
		MultipleTask = 0x08000000,
		ClearTop = 0x04000000,
		ForwardResult = 0x02000000,
		PreviousIsTop = 0x01000000,
		ExcludeFromRecents = 0x00800000,
		BroughtToFront = 0x00400000,
		ResetTaskIfNeeded = 0x00200000,
		LaunchedFromHistory = 0x00100000,
		ClearWhenTaskReset = 0x00080000,
		NewDocument = 0x00080000,
		NoUserAction = 0x00040000,
		ReorderToFront = 0x00020000,
		NoAnimation = 0x00010000,
		ClearTask = 0x00008000,
		TaskOnHome = 0x00004000,
		GrantReadUriPermission = 0x00000001,
		GrantWriteUriPermission = 0x00000002,
	}
}
