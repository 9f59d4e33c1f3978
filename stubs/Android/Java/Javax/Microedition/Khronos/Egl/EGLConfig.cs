// Stand-in for javax.microedition.khronos.egl.EGLConfig: the surface configuration a renderer is given.
namespace Javax.Microedition.Khronos.Egl
{
	public partial class EGLConfig : Java.Lang.Object
	{
	}
}
