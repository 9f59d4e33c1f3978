// Stand-in for Android.Net.Http: HttpResponseCache (installed once with its folder and size; Java's
// HttpURLConnection is not used here, so nothing is cached) and SslError.
using Java.IO;

namespace Android.Net.Http
{
	public sealed partial class HttpResponseCache : Java.Lang.Object
	{
		HttpResponseCache(File directory, long maxSize)
		{
			Directory = directory;
			MaxSize = maxSize;
		}

		public static HttpResponseCache Installed { get; private set; }

		public File Directory { get; }

		public long MaxSize { get; }

		public long Size() => 0;

		public static HttpResponseCache Install(File directory, long maxSize) => Installed = new HttpResponseCache(directory, maxSize);

		public void Flush()
		{
		}

		public void Delete() => Installed = null;
	}

	public partial class SslError : Java.Lang.Object
	{
		public SslError(SslErrorType error, string url)
		{
			PrimaryError = error;
			Url = url;
		}

		public SslErrorType PrimaryError { get; }

		public string Url { get; }
	}

	public enum SslErrorType
	{
		Notyetvalid = 0,
		Expired = 1,
		Idmismatch = 2,
		Untrusted = 3,
		DateInvalid = 4,
		Invalid = 5,
	}
}
