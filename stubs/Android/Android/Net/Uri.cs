// Stand-in for Android.Net.Uri: a parsed URI string (scheme, host, path, query parameters, fragment).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Android.Net
{
	public abstract partial class Uri : Java.Lang.Object
	{
		public static readonly Uri Empty = Parse("");

		/// <summary>
		/// A null string throws ArgumentNullException here; Android's Uri.parse throws
		/// NullPointerException.
		/// </summary>
		public static Uri Parse(string uriString) => new StringUri(uriString ?? throw new ArgumentNullException(nameof(uriString)));

		/// <summary>
		/// The path is joined as it stands, without percent-encoding; Android encodes it, so a
		/// space becomes %20 in the result.
		/// </summary>
		public static Uri FromFile(Java.IO.File file) => new StringUri("file://" + file.AbsolutePath);

		public static Uri FromParts(string scheme, string ssp, string fragment) => new StringUri(scheme + ":" + ssp + (fragment != null ? "#" + fragment : ""));

		public static string Encode(string s) => WebUtility.UrlEncode(s)?.Replace("+", "%20");

		/// <summary>
		/// WebUtility.UrlDecode also turns '+' into a space; Android's Uri.decode leaves '+'
		/// unchanged.
		/// </summary>
		public static string Decode(string s) => WebUtility.UrlDecode(s);

		public abstract string Scheme { get; }

		public abstract string Host { get; }

		public abstract string Path { get; }

		public abstract string Query { get; }

		public abstract string Fragment { get; }

		public abstract int Port { get; }

		public abstract string Authority { get; }

		public abstract string SchemeSpecificPart { get; }

		public IList<string> PathSegments => (Path ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries).Select(WebUtility.UrlDecode).ToList();

		public string LastPathSegment => PathSegments.LastOrDefault();

		public ICollection<string> QueryParameterNames => Params().Select(p => p.Key).Distinct().ToList();

		public string GetQueryParameter(string key) => Params().Where(p => p.Key == key).Select(p => p.Value).FirstOrDefault();

		public IList<string> GetQueryParameters(string key) => Params().Where(p => p.Key == key).Select(p => p.Value).ToList();

		IEnumerable<KeyValuePair<string, string>> Params()
		{
			if (string.IsNullOrEmpty(Query))
				yield break;
			foreach (string part in Query.Split('&'))
			{
				int eq = part.IndexOf('=');
				yield return eq < 0 ? new KeyValuePair<string, string>(WebUtility.UrlDecode(part), "") : new KeyValuePair<string, string>(WebUtility.UrlDecode(part.Substring(0, eq)), WebUtility.UrlDecode(part.Substring(eq + 1)));
			}
		}

		public bool IsAbsolute => Scheme != null;

		public bool IsRelative => Scheme == null;

		public override bool Equals(object obj) => obj is Uri u && u.ToString() == ToString();

		public override int GetHashCode() => ToString().GetHashCode();

		sealed class StringUri : Uri
		{
			readonly string value;

			public StringUri(string value)
			{
				this.value = value;
				string rest = value;
				int hash = rest.IndexOf('#');
				if (hash >= 0)
				{
					fragment = rest.Substring(hash + 1);
					rest = rest.Substring(0, hash);
				}
				int colon = rest.IndexOf(':');
				int slash = rest.IndexOf('/');
				if (colon > 0 && (slash < 0 || colon < slash))
				{
					scheme = rest.Substring(0, colon);
					rest = rest.Substring(colon + 1);
				}
				ssp = rest;
				int q = rest.IndexOf('?');
				if (q >= 0)
				{
					query = rest.Substring(q + 1);
					rest = rest.Substring(0, q);
				}
				if (rest.StartsWith("//"))
				{
					rest = rest.Substring(2);
					int end = rest.IndexOf('/');
					authority = end < 0 ? rest : rest.Substring(0, end);
					rest = end < 0 ? "" : rest.Substring(end);
					string hostPort = authority.Contains('@') ? authority.Substring(authority.IndexOf('@') + 1) : authority;
					int pc = hostPort.LastIndexOf(':');
					if (pc >= 0 && int.TryParse(hostPort.Substring(pc + 1), out int p))
					{
						port = p;
						host = hostPort.Substring(0, pc);
					}
					else
						host = hostPort;
				}
				path = rest;
			}

			readonly string scheme;
			readonly string host;
			readonly string path;
			readonly string query;
			readonly string fragment;
			readonly string authority;
			readonly string ssp;
			readonly int port = -1;

			/// <summary>
			/// These return each part exactly as it appears in the string; Android's getters of the
			/// same names decode percent escapes, so "%20" becomes a space there but not here.
			/// </summary>
			public override string Scheme => scheme;
			public override string Host => host;
			public override string Path => path;
			public override string Query => query;
			public override string Fragment => fragment;
			public override int Port => port;
			public override string Authority => authority;
			public override string SchemeSpecificPart => ssp;

			public override string ToString() => value;
		}
	}
}
