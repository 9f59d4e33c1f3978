// Stand-in for javax.microedition.khronos.opengles.GL10: the GL calls and constants the app uses.
using Android.Runtime;

namespace Javax.Microedition.Khronos.Opengles
{
	public partial interface IGL10 : IJavaObject
	{
		void GlBindTexture(int target, int texture);
		void GlDeleteTextures(int n, int[] textures, int offset);
		void GlGenTextures(int n, int[] textures, int offset);
		void GlTexParameterf(int target, int pname, float param);
	}

	public static partial class GL10
	{
		public const int GlTexture2d = 3553;
		public const int GlLinear = 9729;
		public const int GlClampToEdge = 33071;
		public const int GlTextureMagFilter = 10240;
		public const int GlTextureMinFilter = 10241;
		public const int GlTextureWrapS = 10242;
		public const int GlTextureWrapT = 10243;
	}
}
