// Stand-in for java.io.File and the IO exceptions: a path on this machine's file system.
using System;
using System.IO;
using System.Linq;
using Android.Runtime;

namespace Java.IO
{
	public partial class File : Java.Lang.Object, ISerializable
	{
		public static readonly string Separator = "/";

		readonly string path;

		public File(string pathname)
		{
			path = pathname ?? throw new ArgumentNullException(nameof(pathname));
		}

		public File(string parent, string child)
		{
			// When child is absolute, Path.Combine returns child alone, so ("/a", "/b") gives
			// "/b", where Java's File appends it and gives "/a/b".
			path = parent == null ? child : System.IO.Path.Combine(parent, child);
		}

		public File(File parent, string child) : this(parent?.path, child)
		{
		}

		public string Path => path;

		public string AbsolutePath => System.IO.Path.GetFullPath(path);

		public string CanonicalPath => AbsolutePath;

		public File AbsoluteFile => new File(AbsolutePath);

		public string Name => System.IO.Path.GetFileName(path.TrimEnd('/'));

		/// <summary>
		/// Parent comes from the absolute path, so a bare name such as "a.txt" gives the working
		/// directory, where Java's getParent gives null.
		/// </summary>
		public string Parent => System.IO.Path.GetDirectoryName(AbsolutePath);

		public File ParentFile => Parent == null ? null : new File(Parent);

		public bool Exists() => System.IO.File.Exists(path) || Directory.Exists(path);

		public bool IsDirectory => Directory.Exists(path);

		public bool IsFile => System.IO.File.Exists(path);

		public long Length() => IsFile ? new FileInfo(path).Length : 0;

		public long LastModified() => Exists() ? new DateTimeOffset(System.IO.File.GetLastWriteTimeUtc(path)).ToUnixTimeMilliseconds() : 0;

		public bool Delete()
		{
			if (IsFile)
			{
				System.IO.File.Delete(path);
				return true;
			}
			if (IsDirectory && !Directory.EnumerateFileSystemEntries(path).Any())
			{
				Directory.Delete(path);
				return true;
			}
			return false;
		}

		public bool Mkdir()
		{
			if (Exists() || !Directory.Exists(Parent))
				return false;
			Directory.CreateDirectory(path);
			return true;
		}

		public bool Mkdirs()
		{
			if (Exists())
				return false;
			Directory.CreateDirectory(path);
			return true;
		}

		public bool CreateNewFile()
		{
			if (Exists())
				return false;
			System.IO.File.WriteAllBytes(path, new byte[0]);
			return true;
		}

		public bool RenameTo(File dest)
		{
			if (!IsFile)
				return false;
			System.IO.File.Move(path, dest.path, true);
			return true;
		}

		public string[] List() => IsDirectory ? Directory.GetFileSystemEntries(path).Select(System.IO.Path.GetFileName).ToArray() : null;

		public File[] ListFiles() => IsDirectory ? Directory.GetFileSystemEntries(path).Select(p => new File(p)).ToArray() : null;

		public override string ToString() => path;

		public override bool Equals(object obj) => obj is File f && f.path == path;

		public override int GetHashCode() => path.GetHashCode();
	}

	public partial class IOException : Java.Lang.Exception
	{
		public IOException()
		{
		}

		public IOException(string message) : base(message)
		{
		}

		protected IOException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}

	public partial class FileNotFoundException : IOException
	{
		public FileNotFoundException()
		{
		}

		public FileNotFoundException(string message) : base(message)
		{
		}
	}
}
