// Stand-in for Android.Resource (android.R): the framework resource ids the app names, with their platform values.
namespace Android
{
	public sealed partial class Resource
	{
		public sealed partial class Id
		{
			public const int Home = 16908332;
			public const int Content = 16908290;
			public const int Text1 = 16908308;
			public const int List = 16908298;
			public const int Title = 16908310;
			public const int Summary = 16908304;
		}

		public sealed partial class Animation
		{
			public const int FadeIn = 17432576;
			public const int FadeOut = 17432577;
		}

		public sealed partial class Attribute
		{
			public const int ActionBarSize = 16843499;
			public const int ColorForeground = 16842800;
		}

		public sealed partial class Color
		{
			public const int Transparent = 17170445;
		}

		public sealed partial class Layout
		{
			public const int SimpleListItem1 = 17367043;
			public const int SimpleSpinnerItem = 17367048;
			public const int SimpleSpinnerDropDownItem = 17367049;
			public const int SimpleListItemSingleChoice = 17367055;
		}
	}

	public sealed partial class Manifest
	{
		public sealed partial class Permission
		{
			public const string Camera = "android.permission.CAMERA";
			public const string Flashlight = "android.permission.FLASHLIGHT";
			public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
		}
	}
}
