// Stand-in for Android.Views' menus (IMenu, IMenuItem, MenuInflater): items kept in a list, no drawing.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	public partial interface IMenu : IJavaObject
	{
		int Size();
		IMenuItem GetItem(int index);
		IMenuItem FindItem(int id);
		IMenuItem Add(int groupId, int itemId, int order, string title);
		void Clear();
	}

	public partial interface IMenuItem : IJavaObject
	{
		int ItemId { get; }
		string TitleFormatted { get; }
		bool IsVisible { get; }
		IMenuItem SetVisible(bool visible);
		IMenuItem SetTitle(string title);
	}

	public partial class Menu : Java.Lang.Object, IMenu
	{
		readonly List<IMenuItem> items = new List<IMenuItem>();

		public int Size() => items.Count;

		public IMenuItem GetItem(int index) => items[index];

		public IMenuItem FindItem(int id) => items.Find(i => i.ItemId == id);

		public IMenuItem Add(int groupId, int itemId, int order, string title)
		{
			// Group and order are ignored here, and items stay in the order added. Android sorts
			// items by order.
			var item = new MenuItem(itemId, title);
			items.Add(item);
			return item;
		}

		public void Clear() => items.Clear();
	}

	public partial class MenuItem : Java.Lang.Object, IMenuItem
	{
		public MenuItem(int itemId, string title)
		{
			ItemId = itemId;
			TitleFormatted = title;
		}

		public int ItemId { get; }

		public string TitleFormatted { get; private set; }

		public bool IsVisible { get; private set; } = true;

		public IMenuItem SetVisible(bool visible)
		{
			IsVisible = visible;
			return this;
		}

		public IMenuItem SetTitle(string title)
		{
			TitleFormatted = title;
			return this;
		}
	}

	public partial class MenuInflater : Java.Lang.Object
	{
		readonly Context context;

		public MenuInflater(Context context)
		{
			this.context = context;
		}

		public void Inflate(int menuRes, IMenu menu)
		{
			var doc = Android.Content.Res.ResourceFiles.LoadXml(context, menuRes, "menu");
			if (doc == null)
				return;
			// Only each item's id and title are read, and items of submenus land in this same
			// menu. Android reads more item attributes and builds submenus.
			foreach (System.Xml.Linq.XElement item in doc.Descendants("item"))
			{
				var id = Android.Content.Res.ResourceFiles.Reference(item, "id");
				menu.Add(0, id, 0, Android.Content.Res.ResourceFiles.Text(context, item, "title"));
			}
		}
	}
}
