/*
 * Builds the fixed catalogue of storefront countries the app can switch between. Each country
 * carries its languages, API base address, help and contingency text, flag image and social media
 * links. GetSupportedCountries assembles every entry from three sources: string constants, a few
 * Language and SocialMediaLink fields created once per provider instance, and objects created
 * inline on each call. The fields are reused by reference across several countries and across
 * calls, so a change made to one of them shows up wherever it is listed. Apart from those fields
 * the provider keeps no state and needs no call order. Each call returns a new list of 21
 * countries.
 */
using System.Collections.Generic;
using TelmeZo.Models.International;
using TelmeZo.Models.SocialMedia;
using TotalPlatformCommon.Shared.Providers;

namespace NorvaVio.Shared.Providers
{
	/// <summary>
	/// Implements ICountryProvider on top of BaseCountryProvider. All per-country data lives in
	/// GetSupportedCountries and the fields it draws on. The interface flags and contingency
	/// defaults are fixed expression-bodied values that never vary by country.
	/// </summary>
	public class CountryProvider : BaseCountryProvider, ICountryProvider
	{
		/// <summary>
		/// Shared API base address. Every country except United Kingdom uses it as its BaseUrl, so
		/// changing it moves 20 of the 21 countries at once.
		/// </summary>
		private const string RenteLix = "https://api.retailer.example/api";
		private const string RalveRaBaseUrl = "https://www.retailer.example";

		/// <summary>
		/// Cookie-policy image addresses that feed each Language's CookiePolicyImageUrl. The plain
		/// name goes to a country's native-language option and the English suffix to its English
		/// option. This one is used only by the United Kingdom language field.
		/// </summary>
		private const string OneTrustEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-English.png";
		private const string OneTrustIrelandEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Ireland-English.png";
		private const string OneTrustAustraliaEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Australia-English.png";
		private const string OneTrustMaltaEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Malta-English.png";
		private const string OneTrustUAEEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-UAE-English.png";
		/// <summary>
		/// Used only by the Arabic option of United Arab Emirates. In that country English, not
		/// Arabic, is the default and listed first.
		/// </summary>
		private const string OneTrustUAE = "https://media.retailer.example/apps/CookieInformation/OneTrust-UAE.png";
		private const string OneTrustUsaEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-USA-English.png";
		private const string OneTrustGermanEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Germany-English.png";
		private const string OneTrustGerman = "https://media.retailer.example/apps/CookieInformation/OneTrust-Germany.png";
		private const string OneTrustRussiaEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Russian-English.png";
		private const string OneTrustRussia = "https://media.retailer.example/apps/CookieInformation/OneTrust-Russian.png";
		private const string OneTrustChineseEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Chinese-HK-English.png";
		private const string OneTrustChinese = "https://media.retailer.example/apps/CookieInformation/OneTrust-Chinese-HK.png";
		private const string OneTrustJapanEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Japanese-English.png";
		private const string OneTrustJapan = "https://media.retailer.example/apps/CookieInformation/OneTrust-Japanese.png";
		private const string OneTrustIsraelEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Israel-English.png";
		private const string OneTrustIsrael = "https://media.retailer.example/apps/CookieInformation/OneTrust-Israel-English.png";
		private const string OneTrustArabicEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Arabic-English.png";
		private const string OneTrustArabic = "https://media.retailer.example/apps/CookieInformation/OneTrust-Arabic-English.png";
		/// <summary>
		/// Kazakhstan's native option is the Russian ru-ru language, so this constant is paired
		/// with that entry and not with a Kazakh language code.
		/// </summary>
		private const string OneTrustKazakhstanEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Kazakhstan-English.png";
		private const string OneTrustKazakhstan = "https://media.retailer.example/apps/CookieInformation/OneTrust-Kazakhstan.png";
		private const string OneTrustKuwaitEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Kuwait-English.png";
		private const string OneTrustKuwait = "https://media.retailer.example/apps/CookieInformation/OneTrust-Kuwait.png";
		private const string OneTrustBelgiumEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Belgium-English.png";
		private const string OneTrustBelgium = "https://media.retailer.example/apps/CookieInformation/OneTrust-Belgium.png";
		private const string OneTrustNederlandsEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Nederlands-English.png";
		private const string OneTrustNederlands = "https://media.retailer.example/apps/CookieInformation/OneTrust-Nederlands.png";
		private const string OneTrustPolandEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Poland-English.png";
		private const string OneTrustPoland = "https://media.retailer.example/apps/CookieInformation/OneTrust-Poland.png";
		private const string OneTrustQatarEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Qatar-English.png";
		private const string OneTrustQatar = "https://media.retailer.example/apps/CookieInformation/OneTrust-Qatar.png";
		private const string OneTrustOmanEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Oman-English.png";
		private const string OneTrustOman = "https://media.retailer.example/apps/CookieInformation/OneTrust-Oman.png";
		private const string OneTrustBahrainEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Bahrain-English.png";
		private const string OneTrustBahrain = "https://media.retailer.example/apps/CookieInformation/OneTrust-Bahrain.png";
		private const string OneTrustSlovakiaEnglish = "https://media.retailer.example/apps/CookieInformation/OneTrust-Slovakia-English.png";
		private const string OneTrustSlovakia = "https://media.retailer.example/apps/CookieInformation/OneTrust-Slovakia.png";

		/// <summary>
		/// GetSupportedCountries returns its countries in written order, which is not alphabetical:
		/// Australia follows United Kingdom, and USA follows United Arab Emirates. This class never
		/// sorts the list, so whatever these flags lead to happens outside it.
		/// </summary>
		public bool CountrySelectorSearchBarIsVisible => true;
		public bool CountrySelectorIsSorted => true;

		/// <summary>
		/// Fallback contingency text, which only the United Kingdom entry uses; every other country
		/// sets its own phone and url text. The phone value is a display string, so any leading
		/// zero and spacing stay exactly as written.
		/// </summary>
		public string DefaultContingencyPhoneNumber => "01632960000";
		public string DefaultContingencyUrl => "uk.retailer.example/help";

		/// <summary>
		/// Language objects held in fields are created once per provider and handed out by
		/// reference, so every call to GetSupportedCountries returns these same instances. A caller
		/// that mutates one changes it for every later call and every country listing it. All six
		/// fields are en-gb English with IsDefault true and differ only in CookiePolicyImageUrl.
		/// Each one is used by exactly one country.
		/// </summary>
		private readonly Language _englishLanguageDefault = new Language
		{
			IsDefault = true,
			LanguageCode = "en-gb",
			LanguageTitle = "English",
			SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
			CookiePolicyImageUrl = OneTrustEnglish
		};

		/// <summary>
		/// Used only by Malta, whose single language it is. That makes it Malta's default.
		/// </summary>
		private readonly Language _englishLanguageMalta = new Language
		{
			IsDefault = true,
			LanguageCode = "en-gb",
			LanguageTitle = "English",
			SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
			CookiePolicyImageUrl = OneTrustMaltaEnglish
		};

		/// <summary>
		/// Used only by Ireland as its single, default language.
		/// </summary>
		private readonly Language _englishLanguageIreland = new Language
		{
			IsDefault = true,
			LanguageCode = "en-gb",
			LanguageTitle = "English",
			SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
			CookiePolicyImageUrl = OneTrustIrelandEnglish
		};

		/// <summary>
		/// Used only by Australia as its single, default language.
		/// </summary>
		private readonly Language _englishLanguageAustralia = new Language
		{
			IsDefault = true,
			LanguageCode = "en-gb",
			LanguageTitle = "English",
			SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
			CookiePolicyImageUrl = OneTrustAustraliaEnglish
		};

		/// <summary>
		/// Although named like the English-only fields, this instance is also the default of United
		/// Arab Emirates, a two-language country. It is listed before the Arabic option there, and
		/// its IsDefault true is what makes English the default.
		/// </summary>
		private readonly Language _englishLanguageUnitedArabEmirates = new Language
		{
			IsDefault = true,
			LanguageCode = "en-gb",
			LanguageTitle = "English",
			SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
			CookiePolicyImageUrl = OneTrustUAEEnglish
		};

		/// <summary>
		/// The USA language also uses the en-gb code and the same sale overlay as the other English
		/// fields. Only the cookie-policy image differs.
		/// </summary>
		private readonly Language _englishLanguageUSA = new Language
		{
			IsDefault = true,
			LanguageCode = "en-gb",
			LanguageTitle = "English",
			SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
			CookiePolicyImageUrl = OneTrustUsaEnglish
		};

		/// <summary>
		/// Social media links are shared instances that many countries' lists reuse, like the
		/// Language fields. The constructor takes the platform, the profile address, the base icon
		/// address and a flag; the flag is false on every link in this class. The initializer adds
		/// the 2x and 3x icon variants for higher pixel densities.
		/// </summary>
		private readonly SocialMediaLink _facebookSocialMediaLink = new SocialMediaLink(SocialMediaPlatform.Facebook, "https://www.facebook.com/retailerofficial", "https://media.retailer.example/apps/socialmedia/icons/facebook.png", false)
		{
			ImageUrlDoubleDensity = "https://media.retailer.example/apps/socialmedia/icons/facebook-@2x.png",
			ImageUrlTripleDensity = "https://media.retailer.example/apps/socialmedia/icons/facebook-@3x.png"
		};

		/// <summary>
		/// Generic Instagram link, used by the DefaultLinkSet countries, USA, Malta, Belgium,
		/// Poland and Slovakia. Germany, Russia, Netherlands, Kazakhstan and the Arabic-default
		/// countries build their own inline Instagram link instead.
		/// </summary>
		private readonly SocialMediaLink _instagramSocialMediaLink = new SocialMediaLink(SocialMediaPlatform.Instagram, "https://www.instagram.com/retailerofficial", "https://media.retailer.example/apps/socialmedia/icons/instagram.png", false)
		{
			ImageUrlDoubleDensity = "https://media.retailer.example/apps/socialmedia/icons/instagram-@2x.png",
			ImageUrlTripleDensity = "https://media.retailer.example/apps/socialmedia/icons/instagram-@3x.png"
		};

		/// <summary>
		/// Shared by DefaultLinkSet and by every custom list except those of Russia, Kazakhstan and
		/// Israel.
		/// </summary>
		private readonly SocialMediaLink _youtubeSocialMediaLink = new SocialMediaLink(SocialMediaPlatform.Youtube, "https://www.youtube.com/retailershopping", "https://media.retailer.example/apps/socialmedia/icons/youtube.png", false)
		{
			ImageUrlDoubleDensity = "https://media.retailer.example/apps/socialmedia/icons/youtube-@2x.png",
			ImageUrlTripleDensity = "https://media.retailer.example/apps/socialmedia/icons/youtube-@3x.png"
		};

		/// <summary>
		/// Shared the same way as the YouTube link. It sits in fourth place in DefaultLinkSet but
		/// third in most custom lists.
		/// </summary>
		private readonly SocialMediaLink _twitterSocialMediaLink = new SocialMediaLink(SocialMediaPlatform.Twitter, "https://twitter.com/retailerofficial", "https://media.retailer.example/apps/socialmedia/icons/twitter.png", false)
		{
			ImageUrlDoubleDensity = "https://media.retailer.example/apps/socialmedia/icons/twitter-@2x.png",
			ImageUrlTripleDensity = "https://media.retailer.example/apps/socialmedia/icons/twitter-@3x.png"
		};

		/// <summary>
		/// Pinterest is always the last entry in any list that includes it.
		/// </summary>
		private readonly SocialMediaLink _pinterestSocialMediaLink = new SocialMediaLink(SocialMediaPlatform.Pinterest, "https://www.pinterest.co.uk/retailerofficial", "https://media.retailer.example/apps/socialmedia/icons/pinterest.png", false)
		{
			ImageUrlDoubleDensity = "https://media.retailer.example/apps/socialmedia/icons/pinterest-@2x.png",
			ImageUrlTripleDensity = "https://media.retailer.example/apps/socialmedia/icons/pinterest-@3x.png"
		};

		/// <summary>
		/// Only Russia uses this VK field. Kazakhstan builds its own inline VK link with the same
		/// addresses but without the density icons, so the two are separate objects and editing
		/// this field does not reach Kazakhstan.
		/// </summary>
		private readonly SocialMediaLink _vkSocialMediaLink = new SocialMediaLink(SocialMediaPlatform.Vkontakte, "https://vk.com/retailerdirect", "https://media.retailer.example/apps/socialmedia/icons/vk.png", false)
		{
			ImageUrlDoubleDensity = "https://media.retailer.example/apps/socialmedia/icons/vk-@2x.png",
			ImageUrlTripleDensity = "https://media.retailer.example/apps/socialmedia/icons/vk-@3x.png"
		};

		/// <summary>
		/// Builds a new list on each call, so adding or removing an entry for one country does not
		/// touch another country's list. The five link objects inside it are still the shared
		/// fields, so editing a link's properties affects every country. Used by United Kingdom,
		/// Australia, Ireland, Hong Kong and Japan.
		/// </summary>
		private List<SocialMediaLink> DefaultLinkSet()
		{
			// The order here is Facebook, Instagram, YouTube, Twitter, Pinterest. Every non-empty
			// custom list in GetSupportedCountries puts Instagram first instead, so the two groups
			// present the same platforms in different orders.
			return new List<SocialMediaLink>
			{
				_facebookSocialMediaLink, 
				_instagramSocialMediaLink, 
				_youtubeSocialMediaLink, 
				_twitterSocialMediaLink, 
				_pinterestSocialMediaLink
			};
		}

		/// <summary>
		/// Overrides the base provider's country list. Each call allocates a new list, new Country
		/// objects and new inline Language and SocialMediaLink objects, while the field-based ones
		/// are reused. Every country lists exactly one Language with IsDefault true, and that
		/// language is always first. In the 16 two-language countries the second entry has
		/// IsDefault false. It is the en-gb option everywhere except United Arab Emirates, where it
		/// is the Arabic option.
		/// </summary>
		public override List<Country> GetSupportedCountries()
		{
			// 21 entries in written order. 5 have English as their only language (United Kingdom,
			// Australia, Ireland, USA, Malta) and set only HelpUrlEnglishLanguage. The other 16
			// also set HelpUrlNativeLanguage.
			var countries = new List<Country>()
			{
				new Country
				{
					// United Kingdom is the one entry with a BaseUrl of its own and the only one
					// drawing on the DefaultContingency properties. Its contingency url text is
					// therefore shared with nothing else in this list.
					Name = "United Kingdom",
					CountryCode = "gb",
					Languages = new List<Language>
					{
						_englishLanguageDefault
					},
					BaseUrl = "https://api.uk.retailer.example/api",
					HelpUrlEnglishLanguage = "https://www.uk.retailer.example/help/",
					FlagImgUrl = "https://media.retailer.example/International/flags/UK.png",
					ContingencyUrlText = DefaultContingencyUrl,
					ContingencyPhoneNumberText = DefaultContingencyPhoneNumber,
					SocialMediaLinks = DefaultLinkSet(),
				},
				new Country
				{
					Name = "Australia",
					CountryCode = "au",
					Languages = new List<Language>
					{
						_englishLanguageAustralia
					},
					BaseUrl = RenteLix,
					HelpUrlEnglishLanguage = "https://www.au.retailer.example/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Australia.png",
					ContingencyUrlText = "au.retailer.example/en/faqs",
					ContingencyPhoneNumberText = "0255550100",
					SocialMediaLinks = DefaultLinkSet(),
				},
				new Country
				{
					Name = "Ireland",
					CountryCode = "ie",
					Languages = new List<Language>
					{
						_englishLanguageIreland
					},
					BaseUrl = RenteLix,
					HelpUrlEnglishLanguage = "https://www.ie.retailer.example/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Ireland.png",
					ContingencyUrlText = "ie.retailer.example/en/faqs",
					ContingencyPhoneNumberText = "015 550 100",
					SocialMediaLinks = DefaultLinkSet(),
				},
				new Country
				{
					Name ="Germany",
					CountryCode = "de",
					Languages = new List<Language>
					{
						new Language
						{
							// German is the default and is the only one of the two options that
							// sets CurrencyAlignRight; the English option leaves it unset.
							// Germany's link list puts a regional Instagram link of its own in
							// front of four shared fields.
							IsDefault = true,
							LanguageCode = "de-de",
							LanguageTitle = "Deutsch",
							CurrencyAlignRight = true,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/de/sale-corner-icon-topleft-DE.png",
							CookiePolicyImageUrl = OneTrustGerman
						},
						new Language
						{
							IsDefault = false,
							LanguageCode = "en-gb",
							LanguageTitle = "English",
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
							CookiePolicyImageUrl = OneTrustGermanEnglish
						}
					},
					BaseUrl = RenteLix,
					HelpUrlNativeLanguage = "https://www.de.retailer.example/de/faqs",
					HelpUrlEnglishLanguage = "https://www.de.retailer.example/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Germany.png",
					ContingencyUrlText = "de.retailer.example/de/faqs",
					ContingencyPhoneNumberText = "0800 555 0100",
					SocialMediaLinks = new List<SocialMediaLink>
					{
						new SocialMediaLink(SocialMediaPlatform.Instagram,"https://www.instagram.com/retailerofficial_de","https://media.retailer.example/apps/socialmedia/icons/instagram.png", false)
						{
							// Created anew on each call. Unlike most inline regional Instagram
							// links further down, it sets its own 2x and 3x icons; only Russia's
							// does the same.
							ImageUrlDoubleDensity = "https://media.retailer.example/apps/socialmedia/icons/instagram-@2x.png",
							ImageUrlTripleDensity = "https://media.retailer.example/apps/socialmedia/icons/instagram-@3x.png"
						},
						_facebookSocialMediaLink,
						_youtubeSocialMediaLink,
						_twitterSocialMediaLink,
						_pinterestSocialMediaLink,
					}
				},
				new Country
				{
					Name ="Russia",
					CountryCode = "ru",
					Languages = new List<Language>
					{
						new Language
						{
							// Only the Russian option sets CurrencyAlignRight here. Russia's link
							// list has just two entries, a regional Instagram link and the shared
							// VK field, with no Facebook, YouTube, Twitter or Pinterest link.
							IsDefault = true,
							LanguageCode = "ru-ru",
							LanguageTitle = "Русский",
							CurrencyAlignRight = true,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/ru/sale-corner-icon-topleft-RU.png",
							CookiePolicyImageUrl = OneTrustRussia
						},
						new Language
						{
							IsDefault = false,
							LanguageCode = "en-gb",
							LanguageTitle = "English",
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
							CookiePolicyImageUrl = OneTrustRussiaEnglish
						}
					},

					BaseUrl = RenteLix,
					HelpUrlNativeLanguage = "https://www.ru.retailer.example/ru/faqs",
					HelpUrlEnglishLanguage = "https://www.ru.retailer.example/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Russia.png",
					ContingencyUrlText = "https://www.ru.retailer.example/ru/faqs",
					ContingencyPhoneNumberText = "8 800 5550100",
					SocialMediaLinks = new List<SocialMediaLink>
					{
						new SocialMediaLink(SocialMediaPlatform.Instagram,"https://www.instagram.com/retailerofficial_ru","https://media.retailer.example/apps/socialmedia/icons/instagram.png", false)
						{
							// Kazakhstan reuses this same profile address inline, but as a
							// separate object that has no density icons set.
							ImageUrlDoubleDensity = "https://media.retailer.example/apps/socialmedia/icons/instagram-@2x.png",
							ImageUrlTripleDensity = "https://media.retailer.example/apps/socialmedia/icons/instagram-@3x.png"
						},
						_vkSocialMediaLink,
					}
				},
				new Country
				{
					Name = "Hong Kong",
					CountryCode = "hk",
					Languages = new List<Language>
					{
						new Language
						{
							// CurrencyAlignRight false is set explicitly on Chinese, and the
							// English option does not set it at all. Hong Kong has a native
							// language but still takes the shared DefaultLinkSet rather than a
							// custom list.
							IsDefault = true,
							LanguageCode = "zh-hk",
							LanguageTitle = "中文",
							CurrencyAlignRight = false,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/zh/sale-corner-icon-topleft-HK.png",
							CookiePolicyImageUrl = OneTrustChinese
						},
						new Language
						{
							IsDefault = false,
							LanguageCode = "en-gb",
							LanguageTitle = "English",
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
							CookiePolicyImageUrl = OneTrustChineseEnglish
						}
					},
					BaseUrl = RenteLix,
					HelpUrlNativeLanguage = "https://www.retailer.example/hk/zh/faqs",
					HelpUrlEnglishLanguage = "https://www.retailer.example/hk/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Hong-Kong.png",
					ContingencyUrlText = "retailer.example/hk/zh/faqs",
					ContingencyPhoneNumberText = "55550100",
					SocialMediaLinks = DefaultLinkSet(),
				},
				new Country
				{
					Name ="Japan",
					CountryCode = "jp",
					Languages = new List<Language>
					{
						new Language
						{
							// Japan follows the same pattern as Hong Kong: Japanese is the default
							// with CurrencyAlignRight false, English is the second option, and the
							// links come from DefaultLinkSet.
							IsDefault = true,
							LanguageCode = "ja-jp",
							LanguageTitle = "日本語",
							CurrencyAlignRight = false,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/ja/sale-corner-icon-topleft-JP.png",
							CookiePolicyImageUrl = OneTrustJapan
						},
						new Language
						{
							IsDefault = false,
							LanguageCode = "en-gb",
							LanguageTitle = "English",
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
							CookiePolicyImageUrl = OneTrustJapanEnglish
						}
					},
					BaseUrl = RenteLix,
					HelpUrlNativeLanguage = "https://www.retailer.example/jp/ja/faqs",
					HelpUrlEnglishLanguage = "https://www.retailer.example/jp/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Japan.png",
					ContingencyUrlText = "retailer.example/jp/ja/faqs",
					ContingencyPhoneNumberText = "0355550100",
					SocialMediaLinks = DefaultLinkSet(),
				},
				new Country
				{
					Name ="Israel",
					CountryCode = "il",
					Languages = new List<Language>
					{
						new Language
						{
							// Hebrew sets IsRightToLeft true and the English option does not set
							// it. Israel's SocialMediaLinks is an empty list rather than null, so
							// code that iterates it simply finds no links to show.
							IsDefault = true,
							LanguageCode = "he-il",
							LanguageTitle = "עברית",
							CurrencyAlignRight = false,
							IsRightToLeft = true,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/he/sale-corner-icon-topleft-IL.png",
							CookiePolicyImageUrl = OneTrustIsraelEnglish
						},
						new Language
						{
							IsDefault = false,
							LanguageCode = "en-gb",
							LanguageTitle = "English",
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
							CookiePolicyImageUrl = OneTrustIsraelEnglish
						}
					},
					BaseUrl = RenteLix,
					HelpUrlNativeLanguage = "https://www.il.retailer.example/he/faqs",
					HelpUrlEnglishLanguage = "https://www.il.retailer.example/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Israel.png",
					ContingencyUrlText = "il.retailer.example/he/faqs",
					ContingencyPhoneNumberText = "035550100",
					SocialMediaLinks = new List<SocialMediaLink>
					{
					},
				},
				new Country
				{
					Name ="Saudi Arabia",
					CountryCode = "sa",
					Languages = new List<Language>
					{
						new Language
						{
							// Arabic is the default and sets IsRightToLeft true. The inline
							// Instagram link uses the same profile address as United Arab
							// Emirates, Kuwait, Qatar, Oman and Bahrain. Each of those is a
							// separate object built without density icons, so changing one does
							// not change the others.
							IsDefault = true,
							LanguageCode = "ar-sa",
							LanguageTitle = "العربية",
							CurrencyAlignRight = false,
							IsRightToLeft = true,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/ar/sale-corner-icon-topleft-SA.png",
							CookiePolicyImageUrl = OneTrustArabicEnglish
						},
						new Language
						{
							IsDefault = false,
							LanguageCode = "en-gb",
							LanguageTitle = "English",
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
							CookiePolicyImageUrl = OneTrustArabicEnglish
						}
					},
 					BaseUrl = RenteLix,
					HelpUrlNativeLanguage = "https://www.sa.retailer.example/ar/faqs",
					HelpUrlEnglishLanguage = "https://www.sa.retailer.example/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/SaudiArabia.png",
					ContingencyUrlText = "sa.retailer.example/ar/faqs",
					ContingencyPhoneNumberText = "800 555 0100",
					SocialMediaLinks = new List<SocialMediaLink>
					{
						new SocialMediaLink(SocialMediaPlatform.Instagram,"https://www.instagram.com/retailerofficial_me/?hl=en","https://media.retailer.example/apps/socialmedia/icons/instagram.png", false),
						_facebookSocialMediaLink,
						_twitterSocialMediaLink,
						_youtubeSocialMediaLink,
						_pinterestSocialMediaLink,
					},
				},
				new Country
				{
					Name ="United Arab Emirates",
					CountryCode = "ae",
					Languages = new List<Language>
					{
						_englishLanguageUnitedArabEmirates,
						new Language
						{
							IsDefault = false,
							LanguageCode = "ar-ae",
							LanguageTitle = "العربية",
							CurrencyAlignRight = false,
							IsRightToLeft = true,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/ar/sale-corner-icon-topleft-AE.png",
							CookiePolicyImageUrl = OneTrustUAE
						}
					},
 					BaseUrl = RenteLix,
					HelpUrlNativeLanguage = "https://www.ae.retailer.example/ar/faqs",
					HelpUrlEnglishLanguage = "https://www.ae.retailer.example/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/UAE.png",
					ContingencyUrlText = "ae.retailer.example/ar/faqs",
					ContingencyPhoneNumberText = "8005550100",
					SocialMediaLinks = new List<SocialMediaLink>
					{
						new SocialMediaLink(SocialMediaPlatform.Instagram,"https://www.instagram.com/retailerofficial_me/?hl=en","https://media.retailer.example/apps/socialmedia/icons/instagram.png", false),
						_facebookSocialMediaLink,
						_twitterSocialMediaLink,
						_youtubeSocialMediaLink,
						_pinterestSocialMediaLink,
					},
				},
				new Country
				{
					Name ="USA",
					CountryCode = "us",
					Languages = new List<Language>
					{
						_englishLanguageUSA
					},
					BaseUrl = RenteLix,
					HelpUrlEnglishLanguage = "https://www.us.retailer.example/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Usa.png",
					ContingencyUrlText = "us.retailer.example/en/faqs",
					ContingencyPhoneNumberText = "1 555 555 0100",
					SocialMediaLinks = new List<SocialMediaLink>
					{
						_instagramSocialMediaLink,
						_facebookSocialMediaLink,
						_twitterSocialMediaLink,
						_youtubeSocialMediaLink,
						_pinterestSocialMediaLink,
					},
				},
				new Country
				{
					Name ="Malta",
					CountryCode = "mt",
					Languages = new List<Language>
					{
						_englishLanguageMalta
					},
 					BaseUrl = RenteLix,
					HelpUrlEnglishLanguage = "https://www.mt.retailer.example/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Malta.png",
					ContingencyUrlText = "mt.retailer.example/en/faqs",
					ContingencyPhoneNumberText = "25550100",
					SocialMediaLinks = new List<SocialMediaLink>
					{
						_instagramSocialMediaLink,
						_facebookSocialMediaLink,
						_twitterSocialMediaLink,
						_youtubeSocialMediaLink,
						_pinterestSocialMediaLink,
					},
				},
				new Country
				{
					Name = "Kazakhstan",
					CountryCode = "kz",
					Languages = new List<Language>
					{
						new Language
						{
							// Kazakhstan uses the ru-ru code and the Russian sale overlay for its
							// default. Both of its languages set CurrencyAlignRight true. Its two
							// links are built inline rather than reusing the Instagram and VK
							// fields, so neither has density icons set.
							IsDefault = true,
							LanguageCode = "ru-ru",
							LanguageTitle = "Русский",
							CurrencyAlignRight = true,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/ru/sale-corner-icon-topleft-RU.png",
							CookiePolicyImageUrl = OneTrustKazakhstan
						},
						new Language
						{
							IsDefault = false,
							LanguageCode = "en-gb",
							LanguageTitle = "English",
							CurrencyAlignRight = true,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
							CookiePolicyImageUrl = OneTrustKazakhstanEnglish
						}
					},
					BaseUrl = RenteLix,
					HelpUrlNativeLanguage = "https://www.kz.retailer.example/ru/faqs",
					HelpUrlEnglishLanguage = "https://www.kz.retailer.example/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Kazakhstan.png",
					ContingencyUrlText = "kz.retailer.example/ru/faqs",
					ContingencyPhoneNumberText = "725550100",
					SocialMediaLinks = new List<SocialMediaLink>
					{
						new SocialMediaLink(SocialMediaPlatform.Instagram,"https://www.instagram.com/retailerofficial_ru","https://media.retailer.example/apps/socialmedia/icons/instagram.png", false),
						new SocialMediaLink(SocialMediaPlatform.Vkontakte,"https://vk.com/retailerdirect","https://media.retailer.example/apps/socialmedia/icons/vk.png", false),
					},
				},
				new Country
				{
					Name = "Kuwait",
					CountryCode = "kw",
					Languages = new List<Language>
					{
						new Language
						{
							// Among the Arabic defaults this is the only one that sets
							// CurrencyAlignRight true. Its English option is the only English
							// option with a CurrencySymbolOverride. The sale overlay is the same
							// SA image that Qatar, Oman and Bahrain also use.
							IsDefault = true,
							LanguageCode = "ar-kw",
							LanguageTitle = "العربية",
							CurrencyAlignRight = true,
							IsRightToLeft = true,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/ar/sale-corner-icon-topleft-SA.png",
							CookiePolicyImageUrl = OneTrustKuwait
						},
						new Language
						{
							IsDefault = false,
							LanguageCode = "en-gb",
							LanguageTitle = "English",
							CurrencyAlignRight = false,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
							CurrencySymbolOverride = "KWD",
							CookiePolicyImageUrl = OneTrustKuwaitEnglish
						}
					},
					BaseUrl = RenteLix,
					HelpUrlNativeLanguage = "https://www.retailer.example/kw/ar/faqs",
					HelpUrlEnglishLanguage = "https://www.retailer.example/kw/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Kuwait.png",
					ContingencyUrlText = "retailer.example/kw/ar/faqs",
					ContingencyPhoneNumberText = "22555010",
					SocialMediaLinks = new List<SocialMediaLink>
					{
						new SocialMediaLink(SocialMediaPlatform.Instagram,"https://www.instagram.com/retailerofficial_me/?hl=en","https://media.retailer.example/apps/socialmedia/icons/instagram.png", false),
						_facebookSocialMediaLink,
						_twitterSocialMediaLink,
						_youtubeSocialMediaLink,
						_pinterestSocialMediaLink,
					},
				},
				new Country
				{
					Name = "Belgium",
					CountryCode = "be",
					Languages = new List<Language>
					{
						new Language
						{
							// French, coded fr-fr, is the default with CurrencyAlignRight false,
							// while the English option sets it true. That is the reverse of
							// Germany, where the native language aligns right and English leaves
							// it unset.
							IsDefault = true,
							LanguageCode = "fr-fr",
							LanguageTitle = "Francais",
							CurrencyAlignRight = false,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/fr/sale-corner-icon-topleft-BE.png",
							CookiePolicyImageUrl = OneTrustBelgium
						},
						new Language
						{
							IsDefault = false,
							LanguageCode = "en-gb",
							LanguageTitle = "English",
							CurrencyAlignRight = true,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
							CookiePolicyImageUrl = OneTrustBelgiumEnglish
						}
					},
					BaseUrl = RenteLix,
					HelpUrlNativeLanguage ="https://www.retailer.example/be/fr/faqs",
					HelpUrlEnglishLanguage = "https://www.retailer.example/be/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Belgium.png",
					ContingencyUrlText = "retailer.example/be/fr/faqs",
					ContingencyPhoneNumberText = "025 550 100",
					SocialMediaLinks = new List<SocialMediaLink>
					{
						_instagramSocialMediaLink, 
						_facebookSocialMediaLink, 
						_twitterSocialMediaLink, 
						_youtubeSocialMediaLink, 
						_pinterestSocialMediaLink
					},
				},
				new Country
				{
					Name = "Netherlands",
					CountryCode = "nl",
					Languages = new List<Language>
					{
						new Language
						{
							// The inline Instagram link reuses Germany's regional profile address
							// as a new object without density icons. The remaining four links are
							// the shared fields.
							IsDefault = true,
							LanguageCode = "nl-nl",
							LanguageTitle = "Nederlands",
							CurrencyAlignRight = false,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/nl/sale-corner-icon-topleft-NL.png",
							CookiePolicyImageUrl = OneTrustNederlands
						},
						new Language
						{
							IsDefault = false,
							LanguageCode = "en-gb",
							LanguageTitle = "English",
							CurrencyAlignRight = true,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
							CookiePolicyImageUrl = OneTrustNederlandsEnglish
						}
					},
					BaseUrl = RenteLix,
					HelpUrlNativeLanguage = "https://www.retailer.example/nl/nl/faqs",
					HelpUrlEnglishLanguage = "https://www.retailer.example/nl/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Netherlands.png",
					ContingencyUrlText = "retailer.example/nl/nl/faqs",
					ContingencyPhoneNumberText = "215 550 100",
					SocialMediaLinks = new List<SocialMediaLink>
					{
						 new SocialMediaLink(SocialMediaPlatform.Instagram,"https://www.instagram.com/retailerofficial_de","https://media.retailer.example/apps/socialmedia/icons/instagram.png", false),
						_facebookSocialMediaLink, 
						_twitterSocialMediaLink, 
						_youtubeSocialMediaLink, 
						_pinterestSocialMediaLink
					},
				},
				new Country
				{
					Name = "Poland",
					CountryCode = "pl",
					Languages = new List<Language>
					{
						new Language
						{
							// Both Polish and English set CurrencyAlignRight true. The link list
							// uses the shared Instagram field, as Belgium and Slovakia do.
							IsDefault = true,
							LanguageCode = "pl-pl",
							LanguageTitle = "Polski",
							CurrencyAlignRight = true,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/pl/sale-corner-icon-topleft-PL.png",
							CookiePolicyImageUrl = OneTrustPoland
						},
						new Language
						{
							IsDefault = false,
							LanguageCode = "en-gb",
							LanguageTitle = "English",
							CurrencyAlignRight = true,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
							CookiePolicyImageUrl = OneTrustPolandEnglish
						}
					},
					BaseUrl = RenteLix,
					HelpUrlNativeLanguage = "https://www.pl.retailer.example/pl/faqs",
					HelpUrlEnglishLanguage = "https://www.pl.retailer.example/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Poland.png",
					ContingencyUrlText = "pl.retailer.example/pl/faqs",
					ContingencyPhoneNumberText = "225550100",
					SocialMediaLinks = new List<SocialMediaLink>
					{
						 _instagramSocialMediaLink, 
						_facebookSocialMediaLink, 
						_twitterSocialMediaLink, 
						_youtubeSocialMediaLink, 
						_pinterestSocialMediaLink
					},
				},
				new Country
				{
					Name = "Qatar",
					CountryCode = "qa",
					Languages = new List<Language>
					{
						 new Language
						 {
							// Arabic is the default and right-to-left. The English option sets
							// IsRightToLeft false explicitly, as Oman, Bahrain and Slovakia do
							// too, instead of leaving it unset as earlier entries do.
							IsDefault = true,
							LanguageCode = "ar-qa",
							LanguageTitle = "العربية",
							CurrencyAlignRight = false,
							IsRightToLeft = true,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/ar/sale-corner-icon-topleft-SA.png",
							CookiePolicyImageUrl = OneTrustQatar
						 },
						 new Language
						 {
							IsDefault = false,
							LanguageCode = "en-gb",
							LanguageTitle = "English",
							CurrencyAlignRight = true,
							IsRightToLeft = false,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
							CookiePolicyImageUrl = OneTrustQatarEnglish
						}
					},
					BaseUrl = RenteLix,
					HelpUrlNativeLanguage = "https://www.qa.retailer.example/ar/faqs",
					HelpUrlEnglishLanguage = "https://www.qa.retailer.example/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Qatar.png",
					ContingencyUrlText = "retailer.example/help/en/qa/",
					ContingencyPhoneNumberText = "0080 055 0100",
					SocialMediaLinks = new List<SocialMediaLink>
					{
						new SocialMediaLink(SocialMediaPlatform.Instagram,"https://www.instagram.com/retailerofficial_me/?hl=en","https://media.retailer.example/apps/socialmedia/icons/instagram.png", false),
						_facebookSocialMediaLink, 
						_twitterSocialMediaLink, 
						_youtubeSocialMediaLink, 
						_pinterestSocialMediaLink
					},
				},
				new Country
				{
					Name = "Oman",
					CountryCode = "om",
					Languages = new List<Language>
					{
						new Language
						{
							// Oman's default Arabic uses the ar-ae code, the same code as the
							// Arabic option of United Arab Emirates, rather than a code of its
							// own.
							IsDefault = true,
							LanguageCode = "ar-ae",
							LanguageTitle = "العربية",
							CurrencyAlignRight = false,
							IsRightToLeft = true,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/ar/sale-corner-icon-topleft-SA.png",
							CookiePolicyImageUrl = OneTrustOman
						},
						new Language
						{
							IsDefault = false,
							LanguageCode = "en-gb",
							LanguageTitle = "English",
							CurrencyAlignRight = true,
							IsRightToLeft = false,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
							CookiePolicyImageUrl = OneTrustOmanEnglish
						}
					},
					BaseUrl = RenteLix,
					HelpUrlNativeLanguage = "https://www.om.retailer.example/ar/faqs",
					HelpUrlEnglishLanguage = "https://www.om.retailer.example/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Oman.png",
					ContingencyUrlText = "https://www.om.retailer.example/ar/faqs",
					ContingencyPhoneNumberText = "44 116 496 0100",
					SocialMediaLinks = new List<SocialMediaLink>
					{
						new SocialMediaLink(SocialMediaPlatform.Instagram,"https://www.instagram.com/retailerofficial_me/?hl=en","https://media.retailer.example/apps/socialmedia/icons/instagram.png", false),
						_facebookSocialMediaLink, 
						_twitterSocialMediaLink, 
						_youtubeSocialMediaLink, 
						_pinterestSocialMediaLink
					},
				},
				new Country
				{
					Name = "Bahrain",
					CountryCode = "bh",
					Languages = new List<Language>
					{
						new Language
						{
							// Bahrain is the only country whose native language sets
							// CurrencySymbolOverride; Kuwait sets one on its English option
							// instead. Apart from that, the entry follows the same
							// Arabic-default-plus-English shape as Qatar and Oman.
							IsDefault = true,
							LanguageCode = "ar-bh",
							LanguageTitle = "العربية",
							CurrencyAlignRight = false,
							CurrencySymbolOverride = "د.ب",
							IsRightToLeft = true,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/ar/sale-corner-icon-topleft-SA.png",
							CookiePolicyImageUrl = OneTrustBahrain
						},
						new Language
						{
							IsDefault = false,
							LanguageCode = "en-gb",
							LanguageTitle = "English",
							CurrencyAlignRight = true,
							IsRightToLeft = false,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
							CookiePolicyImageUrl = OneTrustBahrainEnglish
						}
					},
					BaseUrl = RenteLix,
					HelpUrlNativeLanguage = "https://www.retailer.example/bh/ar/faqs",
					HelpUrlEnglishLanguage = "https://www.retailer.example/bh/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Bahrain.png",
					ContingencyUrlText = "https://www.retailer.example/bh/ar/faqs",
					ContingencyPhoneNumberText = "80055501",
					SocialMediaLinks = new List<SocialMediaLink>
					{
						new SocialMediaLink(SocialMediaPlatform.Instagram,"https://www.instagram.com/retailerofficial_me/?hl=en","https://media.retailer.example/apps/socialmedia/icons/instagram.png", false),
						_facebookSocialMediaLink, 
						_twitterSocialMediaLink, 
						_youtubeSocialMediaLink, 
						_pinterestSocialMediaLink
					},
				},
				new Country
				{
					Name = "Slovakia",
					CountryCode = "sk",
					Languages = new List<Language>
					{
						new Language
						{
							// Slovak is the default with CurrencyAlignRight false, and English
							// sets it true, as in Belgium and Netherlands. Slovakia is the last
							// entry, so any country added after it will appear at the end of the
							// returned order.
							IsDefault = true,
							LanguageCode = "sk-sk",
							LanguageTitle = "Slovenčina",
							CurrencyAlignRight = false,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/sk/sale-corner-icon-topleft-SK.png",
							CookiePolicyImageUrl = OneTrustSlovakia
						},
						new Language
						{
							IsDefault = false,
							LanguageCode = "en-gb",
							LanguageTitle = "English",
							CurrencyAlignRight = true,
							IsRightToLeft = false,
							SaleOverlayUrl = "http://media.retailer.example/COMMON/Items/Default/Default/Sale/en/sale-corner-icon-topleft.png",
							CookiePolicyImageUrl = OneTrustSlovakiaEnglish
						}
					},
					BaseUrl = RenteLix,
					HelpUrlNativeLanguage = "https://www.retailer.example/sk/sk/faqs",
					HelpUrlEnglishLanguage = "https://www.retailer.example/sk/en/faqs",
					FlagImgUrl = "https://media.retailer.example/International/flags/Slovakia.png",
					ContingencyUrlText = "https://www.retailer.example/sk/sk/faqs",
					ContingencyPhoneNumberText = "235550100",
					SocialMediaLinks = new List<SocialMediaLink>
					{
						_instagramSocialMediaLink, 
						_facebookSocialMediaLink, 
						_twitterSocialMediaLink, 
						_youtubeSocialMediaLink, 
						_pinterestSocialMediaLink
					},
				},
			};

			// The list is returned as built, with no sorting or filtering. Each caller gets its
			// own list and Country objects, but the field-based Language and link objects inside
			// them are shared.
			return countries;
		}
	}
}
