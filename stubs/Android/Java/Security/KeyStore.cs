// Stand-in for java.security.KeyStore: secret-key entries by alias, stored to and loaded from a stream as
// JSON (alias, algorithm, format, encoded key in base64). The password protects nothing here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Runtime;
using Javax.Crypto;

namespace Java.Security
{
	public partial class KeyStore : Java.Lang.Object
	{
		readonly Dictionary<string, IKeyStoreEntry> entries = new Dictionary<string, IKeyStoreEntry>();

		KeyStore(string type)
		{
			Type = type;
		}

		public static string DefaultType => "BKS";

		public string Type { get; }

		public static KeyStore GetInstance(string type) => new KeyStore(type);

		public void Load(Stream stream, char[] password)
		{
			entries.Clear();
			if (stream == null)
				return;
			using var doc = JsonDocument.Parse(stream);
			foreach (var e in doc.RootElement.EnumerateArray())
			{
				var key = new StoredSecretKey(e.GetProperty("algorithm").GetString(), e.GetProperty("format").GetString(), Convert.FromBase64String(e.GetProperty("encoded").GetString()));
				entries[e.GetProperty("alias").GetString()] = new SecretKeyEntry(key);
			}
		}

		public void Store(Stream stream, char[] password)
		{
			using var w = new Utf8JsonWriter(stream);
			w.WriteStartArray();
			foreach (var pair in entries)
			{
				// Entries other than SecretKeyEntry are left out, so they are gone after a Store
				// and Load; a real keystore writes every entry.
				if (!(pair.Value is SecretKeyEntry s))
					continue;
				w.WriteStartObject();
				w.WriteString("alias", pair.Key);
				w.WriteString("algorithm", s.SecretKey.Algorithm);
				w.WriteString("format", s.SecretKey.Format);
				w.WriteString("encoded", Convert.ToBase64String(s.SecretKey.GetEncoded() ?? new byte[0]));
				w.WriteEndObject();
			}
			w.WriteEndArray();
		}

		/// <summary>
		/// Unlike Java's KeyStore, which throws KeyStoreException from this and the other accessors
		/// until Load has been called, these work at once on an empty store.
		/// </summary>
		public Java.Util.IEnumeration Aliases() => new Java.Util.ListEnumeration(entries.Keys.Select(k => (Java.Lang.Object)new Java.Lang.String(k)).ToList());

		public bool ContainsAlias(string alias) => entries.ContainsKey(alias);

		public int Size() => entries.Count;

		public IKeyStoreEntry GetEntry(string alias, IKeyStoreProtectionParameter protParam) => entries.TryGetValue(alias, out var e) ? e : null;

		public void SetEntry(string alias, IKeyStoreEntry entry, IKeyStoreProtectionParameter protParam) => entries[alias] = entry;

		public void DeleteEntry(string alias) => entries.Remove(alias);

		public partial interface IKeyStoreEntry : IJavaObject
		{
		}

		public partial interface IKeyStoreProtectionParameter : IJavaObject
		{
		}

		public sealed partial class SecretKeyEntry : Java.Lang.Object, IKeyStoreEntry
		{
			public SecretKeyEntry(ISecretKey secretKey)
			{
				SecretKey = secretKey ?? throw new Java.Lang.NullPointerException("invalid null input");
			}

			public ISecretKey SecretKey { get; }
		}

		public partial class PasswordProtection : Java.Lang.Object, IKeyStoreProtectionParameter
		{
			public PasswordProtection(char[] password)
			{
				Password = password;
			}

			public char[] Password { get; }
		}

		sealed class StoredSecretKey : Java.Lang.Object, ISecretKey
		{
			readonly byte[] encoded;

			public StoredSecretKey(string algorithm, string format, byte[] encoded)
			{
				Algorithm = algorithm;
				Format = format;
				this.encoded = encoded;
			}

			public string Algorithm { get; }

			public string Format { get; }

			public byte[] GetEncoded() => (byte[])encoded.Clone();
		}
	}

	public partial interface IKey : IJavaObject
	{
		string Algorithm { get; }
		string Format { get; }
		byte[] GetEncoded();
	}
}
