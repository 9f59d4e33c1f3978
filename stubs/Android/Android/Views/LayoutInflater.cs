// Stand-in for Android.Views.LayoutInflater: builds a view tree from the app's Resources/layout/NAME.xml.
// Framework views are found by short name in Android.Widget, Android.Views and Android.Webkit; any other
// element names a C# type by its full name (case-insensitive). Handles <include>, <merge>, <fragment>, <view class=...>.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	public partial class LayoutInflater : Java.Lang.Object
	{
		static readonly ConcurrentDictionary<string, Type> types = new ConcurrentDictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
		static readonly string[] frameworkNamespaces = { "Android.Widget.", "Android.Views.", "Android.Webkit." };

		/// <summary>Makes the view of a &lt;fragment&gt; element (set by the fragment stand-in); by default an empty
		/// FrameLayout carrying the element's id.</summary>
		public static Func<Context, ViewGroup, IAttributeSet, View> FragmentFactory { get; set; }

		public LayoutInflater(Context context)
		{
			Context = context;
		}

		protected LayoutInflater(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public Context Context { get; }

		public static LayoutInflater From(Context context) => context is Android.App.Activity a ? a.LayoutInflater : new LayoutInflater(context);

		public static LayoutInflater FromContext(Context context) => From(context);

		/// <summary>
		/// The clone here carries no Factory over; Android's cloneInContext keeps the original
		/// inflater's factories.
		/// </summary>
		public virtual LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(newContext);

		public IFactory Factory { get; set; }

		public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var framework = FrameworkLayout(resource);
			if (framework != null)
			{
				var lp = root?.GenerateLayoutParams(null) ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
				lp.Width = ViewGroup.LayoutParams.MatchParent;
				lp.Height = ViewGroup.LayoutParams.WrapContent;
				if (root != null && attachToRoot)
				{
					root.AddView(framework, lp);
					return root;
				}
				framework.LayoutParameters = lp;
				return framework;
			}
			var doc = ResourceFiles.LoadXml(Context, resource, "layout");
			return Inflate(doc.Root, root, attachToRoot);
		}

		public View Inflate(System.Xml.XmlReader parser, ViewGroup root, bool attachToRoot) => Inflate(XDocument.Load(parser, LoadOptions.SetLineInfo).Root, root, attachToRoot);

		/// <summary>The framework's list item layouts (android.R.layout.simple_*): one text view with id text1.</summary>
		View FrameworkLayout(int resource)
		{
			switch (resource)
			{
				// These layouts are built in code as bare views with only the id text1. Android
				// inflates them from framework XML that also sets text appearance, padding,
				// minimum height and, for the single-choice item, a check mark.
				case Android.Resource.Layout.SimpleListItem1:
				case Android.Resource.Layout.SimpleSpinnerItem:
				case Android.Resource.Layout.SimpleSpinnerDropDownItem:
					return new Android.Widget.TextView(Context) { Id = Android.Resource.Id.Text1 };
				case Android.Resource.Layout.SimpleListItemSingleChoice:
					return new Android.Widget.CheckedTextView(Context) { Id = Android.Resource.Id.Text1 };
				default:
					return null;
			}
		}

		View Inflate(XElement element, ViewGroup root, bool attachToRoot)
		{
			if (element.Name.LocalName == "merge")
			{
				if (root == null || !attachToRoot)
					throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
				InflateChildren(element, root);
				return root;
			}
			var attrs = new XmlAttributeSet(element);
			var view = CreateViewFromTag(root, element, attrs);
			ViewGroup.LayoutParams lp = null;
			if (root != null)
			{
				lp = root.GenerateLayoutParams(attrs);
				if (!attachToRoot)
					view.LayoutParameters = lp;
			}
			if (view is ViewGroup group)
				InflateChildren(element, group);
			view.FinishInflate();
			if (root != null && attachToRoot)
			{
				root.AddView(view, lp);
				return root;
			}
			return view;
		}

		void InflateChildren(XElement parentElement, ViewGroup parent)
		{
			foreach (var child in parentElement.Elements())
			{
				string name = child.Name.LocalName;
				// These tags are skipped here. In Android, <requestFocus> gives the parent focus
				// and <tag> sets a keyed tag on the parent.
				if (name == "requestFocus" || name == "tag")
					continue;
				if (name == "include")
				{
					Include(child, parent);
					continue;
				}
				if (name == "merge")
					throw new InflateException("<merge /> must be the root element");
				var attrs = new XmlAttributeSet(child);
				var view = CreateViewFromTag(parent, child, attrs);
				var lp = parent.GenerateLayoutParams(attrs);
				if (view is ViewGroup group)
					InflateChildren(child, group);
				view.FinishInflate();
				parent.AddView(view, lp);
			}
		}

		void Include(XElement include, ViewGroup parent)
		{
			int layout = ResourceFiles.ResolveReference((string)include.Attribute("layout"));
			if (layout == 0)
				throw new InflateException("You must specify a valid layout reference in <include /> (" + (string)include.Attribute("layout") + ")");
			var root = ResourceFiles.LoadXml(Context, layout, "layout").Root;
			if (root.Name.LocalName == "merge")
			{
				InflateChildren(root, parent);
				return;
			}
			var includeAttrs = new XmlAttributeSet(include);
			var attrs = new XmlAttributeSet(root);
			var view = CreateViewFromTag(parent, root, attrs);
			ViewGroup.LayoutParams lp;
			if (LayoutAttributes.Get(includeAttrs, "layout_width") != null && LayoutAttributes.Get(includeAttrs, "layout_height") != null)
				lp = parent.GenerateLayoutParams(includeAttrs);
			else
				lp = parent.GenerateLayoutParams(attrs);
			if (view is ViewGroup group)
				InflateChildren(root, group);
			string id = LayoutAttributes.Get(includeAttrs, "id");
			if (id != null)
				view.Id = ResourceFiles.ResolveReference(id);
			switch (LayoutAttributes.Get(includeAttrs, "visibility"))
			{
				case "visible": view.Visibility = ViewStates.Visible; break;
				case "invisible": view.Visibility = ViewStates.Invisible; break;
				case "gone": view.Visibility = ViewStates.Gone; break;
			}
			view.FinishInflate();
			parent.AddView(view, lp);
		}

		View CreateViewFromTag(ViewGroup parent, XElement element, IAttributeSet attrs)
		{
			string name = element.Name.LocalName;
			if (name == "view")
				name = (string)element.Attribute("class") ?? throw new InflateException("<view> without a class attribute");
			if (name == "fragment" || name == "androidx.fragment.app.FragmentContainerView")
			{
				var factory = FragmentFactory;
				if (factory != null)
					return factory(Context, parent, attrs);
				return new Android.Widget.FrameLayout(Context, attrs);
			}
			var fromFactory = Factory?.OnCreateView(name, Context, attrs);
			if (fromFactory != null)
				return fromFactory;
			return CreateView(name, attrs);
		}

		/// <summary>Makes the view an element names, through its (Context, IAttributeSet) constructor.</summary>
		public View CreateView(string name, IAttributeSet attrs)
		{
			var type = FindViewType(name) ?? throw new InflateException("Binary XML file " + attrs?.PositionDescription + ": Error inflating class " + name + " (no such type)");
			var ctor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
			try
			{
				if (ctor != null)
					return (View)ctor.Invoke(new object[] { Context, attrs });
				// This falls back to a (Context) constructor, which Android does not do. There, a
				// view class without a (Context, AttributeSet) constructor fails to inflate.
				ctor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context) }, null);
				if (ctor != null)
					return (View)ctor.Invoke(new object[] { Context });
			}
			catch (TargetInvocationException e)
			{
				throw new InflateException("Binary XML file " + attrs?.PositionDescription + ": Error inflating class " + name + ": " + e.InnerException?.Message, e.InnerException);
			}
			throw new InflateException("Binary XML file " + attrs?.PositionDescription + ": Error inflating class " + name + " (no (Context, IAttributeSet) constructor)");
		}

		/// <summary>
		/// Names match regardless of case here, both in the cache and in the type lookups.
		/// Android's class loading is case-sensitive, so a tag whose case is wrong can work here
		/// and fail there.
		/// </summary>
		public static Type FindViewType(string name)
		{
			if (types.TryGetValue(name, out var cached))
				return cached;
			var found = Search(name);
			if (found != null)
				types[name] = found;
			return found;
		}

		static Type Search(string n)
		{
			{
				var own = typeof(View).Assembly;
				if (!n.Contains('.'))
				{
					foreach (string ns in frameworkNamespaces)
					{
						var t = own.GetType(ns + n, false, true);
						if (t != null && typeof(View).IsAssignableFrom(t))
							return t;
					}
				}
				foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type t;
					try
					{
						t = assembly.GetType(n, false, true);
					}
					catch (Exception)
					{
						continue;
					}
					if (t != null && typeof(View).IsAssignableFrom(t))
						return t;
				}
				return null;
			}
		}

		public partial interface IFactory : IJavaObject
		{
			View OnCreateView(string name, Context context, IAttributeSet attrs);
		}
	}

	public partial class InflateException : Android.Util.AndroidRuntimeException
	{
		public InflateException(string message) : base(message)
		{
		}

		/// <summary>
		/// The inner exception is kept only in Inner and is not handed to the base. In Android, the
		/// second argument becomes the exception's cause.
		/// </summary>
		public InflateException(string message, Exception inner) : base(message)
		{
			Inner = inner;
		}

		public Exception Inner { get; }
	}
}
