// Stand-in for Mono.Android's Android.Runtime attributes that the bindings and the app put on their code:
// the linker's Preserve, GeneratedEnum, Annotation and the app's ResourceDesigner.
using System;

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed partial class PreserveAttribute : Attribute
	{
		public bool AllMembers { get; set; }
		public bool Conditional { get; set; }
	}

	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false)]
	public sealed partial class GeneratedEnumAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false)]
	public sealed partial class AnnotationAttribute : Attribute
	{
		public AnnotationAttribute(string javaName)
		{
			JavaName = javaName;
		}

		public string JavaName { get; }
	}

	// Names the class that holds an assembly's resource ids (the app's Resource designer).
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	public sealed partial class ResourceDesignerAttribute : Attribute
	{
		public ResourceDesignerAttribute(string fullName)
		{
			FullName = fullName;
		}

		public string FullName { get; }
		public bool IsApplication { get; set; }
	}

	public static partial class ResourceIdManager
	{
		// On a device this copies the final ids of library resources into the designer classes. Here the
		// designer's ids are already the final ones (they come from the app's Resources), so there is
		// nothing to update.
		public static void UpdateIdValues()
		{
		}
	}
}
