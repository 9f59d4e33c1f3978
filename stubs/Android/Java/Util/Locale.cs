// Stand-in for java.util's Locale, Date and Calendar (the parts the app reads).
using System;
using System.Globalization;

namespace Java.Util
{
	public sealed partial class Locale : Java.Lang.Object
	{
		static Locale defaultLocale;

		public Locale(string language)
		{
			// Here a null language becomes empty and case is kept as given; Java's Locale throws
			// NullPointerException on null, lowercases the language and uppercases the country.
			Language = language ?? "";
			Country = "";
		}

		public Locale(string language, string country)
		{
			Language = language ?? "";
			Country = country ?? "";
		}

		public string Language { get; }

		public string Country { get; }

		public string DisplayLanguage => Culture?.Parent.EnglishName ?? Language;

		public string DisplayCountry
		{
			get
			{
				try
				{
					return Country.Length == 0 ? "" : new RegionInfo(Country).EnglishName;
				}
				catch (ArgumentException)
				{
					return Country;
				}
			}
		}

		public string DisplayName => Culture?.EnglishName ?? ToString();

		CultureInfo Culture
		{
			get
			{
				try
				{
					return CultureInfo.GetCultureInfo(Country.Length > 0 ? Language + "-" + Country : Language);
				}
				catch (CultureNotFoundException)
				{
					return null;
				}
			}
		}

		/// <summary>The phone's locale: the machine's current culture unless the host sets it.</summary>
		public static Locale Default
		{
			get
			{
				if (defaultLocale == null)
				{
					var c = CultureInfo.CurrentCulture;
					string[] parts = c.Name.Split('-');
					defaultLocale = new Locale(parts.Length > 0 && parts[0].Length > 0 ? parts[0] : "en", parts.Length > 1 ? parts[parts.Length - 1] : "US");
				}
				return defaultLocale;
			}
			set => defaultLocale = value;
		}

		public static Locale Us { get; } = new Locale("en", "US");
		public static Locale Uk { get; } = new Locale("en", "GB");
		public static Locale English { get; } = new Locale("en");

		public string ToLanguageTag() => Country.Length > 0 ? Language + "-" + Country : Language;

		public override string ToString() => Country.Length > 0 ? Language + "_" + Country : Language;

		public override bool Equals(object obj) => obj is Locale l && l.Language == Language && l.Country == Country;

		public override int GetHashCode() => ToString().GetHashCode();
	}

	public partial class Date : Java.Lang.Object
	{
		public Date()
		{
			Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}

		public Date(long date)
		{
			Time = date;
		}

		public long Time { get; set; }

		/// <summary>
		/// The time is always shown in UTC, labelled GMT; Java's Date.toString uses the default
		/// time zone and its name.
		/// </summary>
		public override string ToString() => DateTimeOffset.FromUnixTimeMilliseconds(Time).ToString("ddd MMM dd HH:mm:ss 'GMT' yyyy", CultureInfo.InvariantCulture);
	}

	public partial class Calendar : Java.Lang.Object
	{
		public static Calendar Instance => new Calendar { TimeInMillis = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };

		public long TimeInMillis { get; set; }

		public Date Time
		{
			get => new Date(TimeInMillis);
			set => TimeInMillis = value.Time;
		}
	}
}
