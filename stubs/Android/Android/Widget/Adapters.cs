// Stand-in for Android.Widget's adapters (BaseAdapter, BaseAdapter<T>, ArrayAdapter, BaseExpandableListAdapter)
// and the data-set observers through which a list learns to ask its adapter for item views again.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	public partial interface IAdapter : IJavaObject
	{
		int Count { get; }
		bool HasStableIds { get; }
		bool IsEmpty { get; }
		int ViewTypeCount { get; }
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		int GetItemViewType(int position);
		View GetView(int position, View convertView, ViewGroup parent);
		void RegisterDataSetObserver(DataSetObserver observer);
		void UnregisterDataSetObserver(DataSetObserver observer);
	}

	public partial interface IListAdapter : IAdapter
	{
		bool AreAllItemsEnabled();
		bool IsEnabled(int position);
	}

	public partial interface ISpinnerAdapter : IAdapter
	{
		View GetDropDownView(int position, View convertView, ViewGroup parent);
	}

	public partial interface IExpandableListAdapter : IJavaObject
	{
		int GroupCount { get; }
		bool HasStableIds { get; }
		Java.Lang.Object GetGroup(int groupPosition);
		long GetGroupId(int groupPosition);
		int GetChildrenCount(int groupPosition);
		Java.Lang.Object GetChild(int groupPosition, int childPosition);
		long GetChildId(int groupPosition, int childPosition);
		View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
		View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
		bool IsChildSelectable(int groupPosition, int childPosition);
		void RegisterDataSetObserver(DataSetObserver observer);
		void UnregisterDataSetObserver(DataSetObserver observer);
	}

	public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
	{
		readonly List<DataSetObserver> observers = new List<DataSetObserver>();

		protected BaseAdapter()
		{
		}

		protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public abstract int Count { get; }

		public virtual bool HasStableIds => false;

		public virtual bool IsEmpty => Count == 0;

		public virtual int ViewTypeCount => 1;

		public abstract Java.Lang.Object GetItem(int position);

		public abstract long GetItemId(int position);

		public virtual int GetItemViewType(int position) => 0;

		public abstract View GetView(int position, View convertView, ViewGroup parent);

		public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

		public virtual bool AreAllItemsEnabled() => true;

		public virtual bool IsEnabled(int position) => true;

		/// <summary>
		/// Null and repeated observers are accepted, and unregistering an unknown one does nothing.
		/// Android's DataSetObservable throws for a null observer, for one already registered and
		/// for one not registered.
		/// </summary>
		public virtual void RegisterDataSetObserver(DataSetObserver observer) => observers.Add(observer);

		public virtual void UnregisterDataSetObserver(DataSetObserver observer) => observers.Remove(observer);

		/// <summary>
		/// Observers are told in registration order here, while Android's DataSetObservable goes
		/// through its list from the last observer registered to the first.
		/// </summary>
		public virtual void NotifyDataSetChanged()
		{
			foreach (var o in observers.ToArray())
				o.OnChanged();
		}

		public virtual void NotifyDataSetInvalidated()
		{
			foreach (var o in observers.ToArray())
				o.OnInvalidated();
		}
	}

	public abstract partial class BaseAdapter<T> : BaseAdapter
	{
		protected BaseAdapter()
		{
		}

		protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public abstract T this[int position] { get; }

		public override Java.Lang.Object GetItem(int position) => Java.Lang.Object.FromValue(this[position]);
	}

	public partial class ArrayAdapter : BaseAdapter
	{
		protected readonly List<object> objects;
		readonly int resource;
		readonly int fieldId;
		int dropDownResource;

		public ArrayAdapter(Context context, int textViewResourceId) : this(context, textViewResourceId, 0, new List<object>())
		{
		}

		public ArrayAdapter(Context context, int resource, int textViewResourceId, System.Collections.IEnumerable objects)
		{
			Context = context;
			this.resource = dropDownResource = resource;
			fieldId = textViewResourceId;
			this.objects = objects?.Cast<object>().ToList() ?? new List<object>();
		}

		public ArrayAdapter(Context context, int textViewResourceId, System.Collections.IEnumerable objects) : this(context, textViewResourceId, 0, objects)
		{
		}

		protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			objects = new List<object>();
		}

		public Context Context { get; }

		/// <summary>
		/// Android's notifyDataSetChanged sets this flag back to true, but here it stays false
		/// after a manual notify until it is set again.
		/// </summary>
		public bool NotifyOnChange { get; set; } = true;

		public override int Count => objects.Count;

		public override Java.Lang.Object GetItem(int position) => Java.Lang.Object.FromValue(objects[position]);

		public override long GetItemId(int position) => position;

		public void SetDropDownViewResource(int resource) => dropDownResource = resource;

		public override View GetView(int position, View convertView, ViewGroup parent) => MakeView(position, convertView, parent, resource);

		public override View GetDropDownView(int position, View convertView, ViewGroup parent) => MakeView(position, convertView, parent, dropDownResource);

		View MakeView(int position, View convertView, ViewGroup parent, int layout)
		{
			var view = convertView ?? LayoutInflater.From(Context).Inflate(layout, parent, false);
			var text = fieldId == 0 ? view as TextView : view.FindViewById<TextView>(fieldId);
			if (text == null)
				throw new Java.Lang.IllegalStateException("ArrayAdapter requires the resource ID to be a TextView");
			// A null item shows as the text "null" here, while Android's ArrayAdapter calls
			// toString on the item and so fails on null.
			text.Text = objects[position]?.ToString() ?? "null";
			return view;
		}

		protected void Changed()
		{
			if (NotifyOnChange)
				NotifyDataSetChanged();
		}

		public void AddObject(object item)
		{
			objects.Add(item);
			Changed();
		}

		public void ClearObjects()
		{
			objects.Clear();
			Changed();
		}
	}

	public partial class ArrayAdapter<T> : ArrayAdapter
	{
		public ArrayAdapter(Context context, int textViewResourceId) : base(context, textViewResourceId)
		{
		}

		public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, objects)
		{
		}

		public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : base(context, textViewResourceId, objects)
		{
		}

		public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, textViewResourceId, objects)
		{
		}

		protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public virtual T this[int position] => (T)objects[position];

		public new T GetItem(int position) => (T)objects[position];

		public void Add(T item) => AddObject(item);

		public void AddAll(ICollection<T> collection)
		{
			objects.AddRange(collection.Cast<object>());
			Changed();
		}

		public void Insert(T item, int index)
		{
			objects.Insert(index, item);
			Changed();
		}

		public void Remove(T item)
		{
			objects.Remove(item);
			Changed();
		}

		public void Clear() => ClearObjects();

		public int GetPosition(T item) => objects.IndexOf(item);
	}

	public abstract partial class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
	{
		readonly List<DataSetObserver> observers = new List<DataSetObserver>();

		protected BaseExpandableListAdapter()
		{
		}

		protected BaseExpandableListAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public abstract int GroupCount { get; }

		public abstract bool HasStableIds { get; }

		public abstract Java.Lang.Object GetGroup(int groupPosition);

		public abstract long GetGroupId(int groupPosition);

		public abstract int GetChildrenCount(int groupPosition);

		public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);

		public abstract long GetChildId(int groupPosition, int childPosition);

		public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);

		public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);

		public abstract bool IsChildSelectable(int groupPosition, int childPosition);

		public virtual int GroupTypeCount => 1;

		public virtual int ChildTypeCount => 1;

		public virtual int GetGroupType(int groupPosition) => 0;

		public virtual int GetChildType(int groupPosition, int childPosition) => 0;

		public virtual bool IsEmpty => GroupCount == 0;

		public virtual void OnGroupExpanded(int groupPosition)
		{
		}

		public virtual void OnGroupCollapsed(int groupPosition)
		{
		}

		/// <summary>
		/// As in BaseAdapter, there are no null or duplicate checks here, while Android throws for
		/// such observers.
		/// </summary>
		public virtual void RegisterDataSetObserver(DataSetObserver observer) => observers.Add(observer);

		public virtual void UnregisterDataSetObserver(DataSetObserver observer) => observers.Remove(observer);

		public virtual void NotifyDataSetChanged()
		{
			foreach (var o in observers.ToArray())
				o.OnChanged();
		}

		public virtual void NotifyDataSetInvalidated()
		{
			foreach (var o in observers.ToArray())
				o.OnInvalidated();
		}
	}
}
