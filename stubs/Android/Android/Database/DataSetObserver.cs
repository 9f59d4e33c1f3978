// Stand-in for Android.Database.DataSetObserver: told when an adapter's data changes.
using System;

namespace Android.Database
{
	public abstract partial class DataSetObserver : Java.Lang.Object
	{
		public virtual void OnChanged()
		{
		}

		public virtual void OnInvalidated()
		{
		}
	}

	internal sealed class ActionDataSetObserver : DataSetObserver
	{
		readonly Action changed;

		public ActionDataSetObserver(Action changed)
		{
			this.changed = changed;
		}

		public override void OnChanged() => changed();

		public override void OnInvalidated() => changed();
	}
}
