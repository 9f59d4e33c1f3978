// Stand-in for Android.Opengl: GLSurfaceView calls its renderer (surface created/changed once laid out,
// a frame per RequestRender, on the UI thread) with a GL10 that keeps texture names and bindings; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Javax.Microedition.Khronos.Egl;
using Javax.Microedition.Khronos.Opengles;

namespace Android.Opengl
{
	public partial class GLSurfaceView : SurfaceView
	{
		IRenderer renderer;
		readonly RecordingGL10 gl = new RecordingGL10();
		bool surfaceCreated;
		bool framePending;
		bool paused;

		public GLSurfaceView(Context context) : base(context)
		{
		}

		public GLSurfaceView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected GLSurfaceView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Continuously is the default, as on Android, but this stub draws only on OnResume and
		/// RequestRender, whereas Android's continuous mode redraws without stopping.
		/// </summary>
		public Rendermode RenderMode { get; set; } = Rendermode.Continuously;

		public bool PreserveEGLContextOnPause { get; set; }

		/// <summary>
		/// This EGL setting and the client version below are ignored in this stub.
		/// </summary>
		public void SetEGLConfigChooser(int redSize, int greenSize, int blueSize, int alphaSize, int depthSize, int stencilSize)
		{
		}

		public void SetEGLContextClientVersion(int version)
		{
		}

		public void SetRenderer(IRenderer renderer) => this.renderer = renderer;

		public virtual void OnResume()
		{
			paused = false;
			RequestRender();
		}

		public virtual void OnPause() => paused = true;

		/// <summary>
		/// Runs the action on the main looper, whereas Android queues it on the renderer's own GL
		/// thread.
		/// </summary>
		public void QueueEvent(Action r) => Android.OS.Handler.PostToMain(r, 0);

		public void QueueEvent(Java.Lang.IRunnable r) => QueueEvent(r.Run);

		/// <summary>Asks for one frame: the renderer's OnDrawFrame runs soon on the UI thread.</summary>
		public void RequestRender()
		{
			if (framePending)
				return;
			framePending = true;
			Android.OS.Handler.PostToMain(() =>
			{
				framePending = false;
				if (renderer == null || paused)
					return;
				if (!surfaceCreated)
				{
					surfaceCreated = true;
					renderer.OnSurfaceCreated(gl, new EGLConfig());
					renderer.OnSurfaceChanged(gl, Width, Height);
				}
				renderer.OnDrawFrame(gl);
			}, 0);
		}

		protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
			base.OnSizeChanged(w, h, oldw, oldh);
			if (surfaceCreated && renderer != null)
				renderer.OnSurfaceChanged(gl, w, h);
		}

		public partial interface IRenderer : IJavaObject
		{
			void OnDrawFrame(IGL10 gl);
			void OnSurfaceChanged(IGL10 gl, int width, int height);
			void OnSurfaceCreated(IGL10 gl, EGLConfig config);
		}
	}

	public enum Rendermode
	{
		WhenDirty = 0,
		Continuously = 1,
	}

	public static partial class GLUtils
	{
		/// <summary>Uploads a bitmap to the texture bound to the target (kept by the GL10 that bound it).</summary>
		public static void TexImage2D(int target, int level, Bitmap bitmap, int border) => RecordingGL10.Current?.Upload(target, bitmap);
	}

	internal sealed class RecordingGL10 : Java.Lang.Object, IGL10
	{
		int nextTexture = 1;
		readonly Dictionary<int, Bitmap> textures = new Dictionary<int, Bitmap>();
		readonly Dictionary<int, int> bound = new Dictionary<int, int>();

		[ThreadStatic]
		internal static RecordingGL10 Current;

		public RecordingGL10()
		{
			Current = this;
		}

		public void GlGenTextures(int n, int[] textures, int offset)
		{
			for (int i = 0; i < n; i++)
			{
				textures[offset + i] = nextTexture++;
				this.textures[textures[offset + i]] = null;
			}
		}

		public void GlDeleteTextures(int n, int[] textures, int offset)
		{
			for (int i = 0; i < n; i++)
				this.textures.Remove(textures[offset + i]);
		}

		public void GlBindTexture(int target, int texture)
		{
			bound[target] = texture;
			Current = this;
		}

		public void GlTexParameterf(int target, int pname, float param)
		{
		}

		internal void Upload(int target, Bitmap bitmap)
		{
			if (bound.TryGetValue(target, out int texture) && textures.ContainsKey(texture))
				textures[texture] = bitmap;
		}
	}
}
