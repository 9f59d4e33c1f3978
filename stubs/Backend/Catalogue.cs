// Stand-in for the retailer's catalogue service (/catalogue/v3/{cc}/{lang}/), its search and autosuggest, the search pixel and the image CDN.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
	public sealed partial class CatalogueData
	{
		public CurrencyDef Currency { get; set; }
		public int SiteMapID { get; set; }
		public int BatchID { get; set; }
		public DeliveryDef Delivery { get; set; }
		public List<DepartmentDef> Departments { get; set; }
		public List<PromotionDef> Promotions { get; set; }
		public Dictionary<string, SizeGuideDef> SizeGuides { get; set; }
		public List<ProductDef> Products { get; set; }
	}

	public sealed partial class CurrencyDef
	{
		public string Code { get; set; }
		public string Symbol { get; set; }
	}

	public sealed partial class DeliveryDef
	{
		public double Charge { get; set; }
		public double FreeOver { get; set; }
		public int MaxUnits { get; set; }
	}

	public sealed partial class DepartmentDef
	{
		public string Key { get; set; }
		public string Name { get; set; }
		public string TextColor { get; set; }
		public List<CategoryDef> Categories { get; set; }
	}

	public sealed partial class CategoryDef
	{
		public string Key { get; set; }
		public string Name { get; set; }
		public string Header { get; set; }
		public bool Configurable { get; set; }
	}

	public sealed partial class PromotionDef
	{
		public string Id { get; set; }
		public string Description { get; set; }
		public int Quantity { get; set; }
		public double Price { get; set; }
		public List<string> Items { get; set; }
	}

	public sealed partial class SizeGuideDef
	{
		public string Title { get; set; }
		public List<string> Measures { get; set; }
		public List<List<string>> Rows { get; set; }
		public List<string> Instructions { get; set; }
	}

	public sealed partial class ProductDef
	{
		public string ItemNumber { get; set; }
		public string Style { get; set; }
		public string Name { get; set; }
		public string Brand { get; set; }
		public string Department { get; set; }
		public string Category { get; set; }
		public string Colour { get; set; }
		public string Fit { get; set; }
		public double Price { get; set; }
		public double? WasPrice { get; set; }
		/// <summary>The prices it has had, by date (yyyy-MM-dd), oldest first: a reduced item's tiles show the first as its original price.</summary>
		public Dictionary<string, double> PriceHistory { get; set; }
		public bool NewIn { get; set; }
		public bool Sale { get; set; }
		public bool Clearance { get; set; }
		public string SizeGuide { get; set; }
		public string Description { get; set; }
		public string Composition { get; set; }
		public List<string> Images { get; set; }
		public List<OptionDef> Options { get; set; }
		public List<ReviewDef> Reviews { get; set; }
		/// <summary>Not on sale yet: its sizes have no stock and shoppers can ask to be emailed when it arrives.</summary>
		public bool ComingSoon { get; set; }
		/// <summary>Made to order with the shopper's own text, through the personalisation portal.</summary>
		public bool Personalised { get; set; }

		public string Dashed => ItemNumber.Substring(0, 3) + "-" + ItemNumber.Substring(3);
		public double MinPrice => Options.Min(o => o.Price ?? Price);
		public double MaxPrice => Options.Max(o => o.Price ?? Price);
		public double Rating => Reviews.Count == 0 ? 0 : Math.Round(Reviews.Average(r => r.Score), 1);
		public bool Discounted => WasPrice.HasValue && WasPrice.Value > Price;
	}

	public sealed partial class OptionDef
	{
		public string OptionNumber { get; set; }
		public string Name { get; set; }
		public int Stock { get; set; }
		public double? Price { get; set; }
		/// <summary>Dimensions in cm, for the sofa configurator.</summary>
		public int Height { get; set; }
		public int Width { get; set; }
		public int Depth { get; set; }
	}

	public sealed partial class ReviewDef
	{
		public string Nickname { get; set; }
		public string Location { get; set; }
		public string AgeRange { get; set; }
		public string Gender { get; set; }
		public int Score { get; set; }
		public string Title { get; set; }
		public string Text { get; set; }
		public string Date { get; set; }
		public bool Recommended { get; set; }
		public string Response { get; set; }
	}

	public sealed partial class TranslationDef
	{
		public string DefaultText { get; set; }
		public Dictionary<string, string> Languages { get; set; }
	}

	public static partial class Program
	{
		public static readonly CatalogueData Catalogue = Load<CatalogueData>("catalogue.json");

		private static readonly string ContentVersion = Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "data", "catalogue.json"))
			.Concat(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "data", "cms.json"))).ToArray())).Substring(0, 12).ToLowerInvariant();

		private const int PageSize = 24;

		private static readonly Dictionary<string, string> FilterNames = new Dictionary<string, string>
		{
			["category"] = "Category", ["colour"] = "Colour", ["size"] = "Size", ["brand"] = "Brand", ["fit"] = "Fit", ["price"] = "Price"
		};

		private static readonly string[][] Sorts =
		{
			new[] { "relevance", "Most Popular" }, new[] { "pricelow", "Price: Low - High" }, new[] { "pricehigh", "Price: High - Low" }, new[] { "newin", "New In" }, new[] { "rating", "Top Rated" }
		};

		private static readonly string[][] PriceBands =
		{
			new[] { "0to20", "Under £20", "0", "20" }, new[] { "20to50", "£20 - £50", "20", "50" }, new[] { "50to100", "£50 - £100", "50", "100" }, new[] { "100plus", "Over £100", "100", "1000000" }
		};

		public static int PixelHits;
		/// <summary>The category the last category page's pixel named.</summary>
		public static string PixelCategory;

		public static string CatalogueRoot(HttpContext context, string cc, string lang)
		{
			return $"{Root(context)}/catalogue/v3/{cc}/{lang}";
		}

		public static ProductDef FindProduct(string code)
		{
			var number = Clean(code).Replace("-", "");
			return Catalogue.Products.FirstOrDefault(p => p.ItemNumber == number);
		}

		public static string ItemWebPath(ProductDef p)
		{
			return $"/style/{(IsConfigurable(p) ? p.Category : p.Style)}/{p.ItemNumber}#{p.ItemNumber}";
		}

		/// <summary>The catalogue address of an item; a configurable one is named under its category, which the app's ConfiguarablePDPDeptCat matches.</summary>
		public static string ItemApiUrl(string api, ProductDef p)
		{
			return IsConfigurable(p) ? $"{api}/content/style/{p.Category}/{p.ItemNumber}" : $"{api}/item/{p.ItemNumber}";
		}

		public static bool IsConfigurable(ProductDef p)
		{
			return Catalogue.Departments.SelectMany(d => d.Categories).Any(k => k.Key == p.Category && k.Configurable);
		}

		public static string StockStatus(int stock)
		{
			return stock <= 0 ? "SoldOut" : stock < 3 ? "LowStock" : "InStock";
		}

		public static string StockText(int stock)
		{
			return stock <= 0 ? "Sold Out" : stock < 3 ? $"Only {stock} left" : "In Stock";
		}

		private static void MapCatalogue(WebApplication app)
		{
			const string b = "/catalogue/v3/{cc}/{lang}/";
			app.MapGet(b + "CatalogueConfig/ApplicationConfig", (HttpContext c, string cc, string lang) => Json(ApplicationConfig(c, cc, lang)));
			app.MapGet(b + "CatalogueConfig/ContentConfig", (HttpContext c, string cc, string lang) => Json(ContentConfig(c, cc, lang)));
			app.MapGet(b + "navigation", (HttpContext c, string cc, string lang) => Json(new { Navigation = new { Departments = Catalogue.Departments.Select(d => DepartmentNode(c, cc, lang, d, false)).Concat(ReductionDepartments(c, cc, lang, false)) } }));
			app.MapGet(b + "navigation/{dept}", (HttpContext c, string cc, string lang, string dept) => SecondaryNavigation(c, cc, lang, Clean(dept)));
			app.MapGet(b + "navigation/{dept}/{cat}", (HttpContext c, string cc, string lang, string dept, string cat) => TertiaryNavigation(c, cc, lang, Clean(dept), Clean(cat)));
			app.MapGet(b + "category/{**spec}", (HttpContext c, string cc, string lang, string spec) => Search(c, cc, lang, "", Clean(spec), null, null));
			app.MapGet(b + "search", (HttpContext c, string cc, string lang) => Search(c, cc, lang, "", null, Query(c, "keyword"), Query(c, "filters")));
			app.MapGet(b + "{mode:regex(^(sale|clearance)$)}/search", (HttpContext c, string cc, string lang, string mode) => Search(c, cc, lang, mode.ToLowerInvariant(), null, Query(c, "keyword"), Query(c, "filters")));
			app.MapGet(b + "{mode:regex(^(sale|clearance)$)}/setup/{seg?}", (HttpContext c, string cc, string lang, string mode, string seg) => SaleSetup(c, cc, lang, mode.ToLowerInvariant(), seg == null ? null : Clean(seg)));
			app.MapGet(b + "{mode:regex(^(sale|clearance)$)}/category/{**spec}", (HttpContext c, string cc, string lang, string mode, string spec) => Search(c, cc, lang, mode.ToLowerInvariant(), Clean(spec), Query(c, "keyword"), null));
			app.MapGet(b + "brands/all", (HttpContext c, string cc, string lang) => Json(Brands(c, cc, lang)));
			app.MapGet(b + "autocomplete", (HttpContext c, string cc, string lang) => Suggestions(c, cc, lang, Query(c, "word")));
			app.MapGet("/search/v2/{cc}/{lang}/autocomplete", (HttpContext c, string cc, string lang) => Suggestions(c, cc, lang, Query(c, "word")));
			app.MapGet("/suggest", (HttpContext c) => Suggestions(c, "gb", "en-gb", Query(c, "q")));
			app.MapGet(b + "item/{code}", (HttpContext c, string cc, string lang, string code) => FindProduct(code) is { } p ? Json(new { Content = ProductContent(c, cc, lang, p) }) : Results.NotFound());
			app.MapGet(b + "item/{code}/stockoptions", (HttpContext c, string cc, string lang, string code) => FindProduct(code) is { } p ? Json(ItemResponse(p, null)) : Results.NotFound());
			app.MapGet(b + "item/{code}/{opt}/stockOptionsWithLinkedItem", (HttpContext c, string cc, string lang, string code, string opt) => FindProduct(code) is { } p ? Json(ItemResponse(p, Clean(opt))) : Results.NotFound());
			app.MapGet(b + "reviews/{code}", (HttpContext c, string cc, string lang, string code) => Reviews(c, code));
			app.MapGet(b + "SizingGuide/{code}", (HttpContext c, string cc, string lang, string code) => SizingGuide(c, code));
			app.MapGet(b + "content/style/{style}/{code}", (HttpContext c, string cc, string lang, string style, string code) => FindProduct(code) is { } p ? Json(new { Content = ProductContent(c, cc, lang, p) }) : Results.NotFound());
			app.MapGet("/pixel/{**rest}", (HttpContext c) =>
			{
				// A hit counts with its account, as the pixel service records it.
				if (c.Request.Query.ContainsKey("acct_id"))
				{
					PixelCategory = Query(c, "cat") ?? PixelCategory;
					System.Threading.Interlocked.Increment(ref PixelHits);
				}
				return Results.Bytes(Png(1, 1, "pixel"), "image/png");
			});
			// Any file name gets an image here, a flat colour from Png, sized by the w and h query
			// values when they are whole numbers from 1 to 2048 and 64 otherwise (w=5000 gives
			// 64), whereas a real image CDN serves only the files it stores and answers any other
			// name with not found.
			app.MapGet("/cdn/images/{type}/{file}", (HttpContext c, string file) => Results.Bytes(Png(ParseInt(Query(c, "w"), 64), ParseInt(Query(c, "h"), 64), Clean(file)), "image/png"));
			app.MapGet("/cdn/images/{file}", (HttpContext c, string file) => Results.Bytes(Png(ParseInt(Query(c, "w"), 64), ParseInt(Query(c, "h"), 64), Clean(file)), "image/png"));
			app.MapGet("/cdn/translations.json", () => Json(Load<List<TranslationDef>>("translations.json")));
		}

		private static int ParseInt(string s, int fallback)
		{
			return int.TryParse(s, out var v) && v > 0 && v <= 2048 ? v : fallback;
		}

		private static object ApplicationConfig(HttpContext c, string cc, string lang)
		{
			var root = Root(c);
			var decisions = Decisions;
			return new
			{
				CdnUrl = root + "/cdn/",
				McdnUrl = root + "/cdn/",
				HelpUrl = root + "/web/help/",
				ChatsonUrl = root + "/chat/",
				ChatOfflineMessage = ChatOfflineText(),
				BloomReachPixelTrackDomain = root + "/pixel/track",
				WebRootUrl = root + "/web/",
				DecisionEngineUrl = root + "/decide/" + decisions.Account,
				IntelRecFeedBaseUrl = root + "/decide/feed/",
				IntelRecAccount = decisions.Account,
				IntelRecDomain = decisions.Domain,
				IntelRecInstance = decisions.Instance,
				StaticTranslationFileEndpoint = root + "/cdn/translations.json",
				CmsEnvironmentBaseUrl = root + "/cms",
				CmsUrlRelativePath = "/service/fragment/welvalin/",
				CmsPageId = "root",
				SpeedTesterDefaultUrl = root + "/cdn/images/speedtest.png?w=256&h=256",
				ConnectionSpeedSlowThreshold = 150,
				ConnectionSpeedFastThreshold = 550,
				Consumer = c.Request.Headers["X-NXAPIConsumer"].ToString(),
				UIType = "Phone",
				PerformanceMode = "Normal",
				CustomerServiceTel = "01632960000",
				BrandsAZUrl = "/brands/all",
				IsInternational = !string.Equals(cc, "gb", StringComparison.OrdinalIgnoreCase),
				SalesClearanceContingency = false,
				ConfiguarablePDPDeptCat = Catalogue.Departments.SelectMany(d => d.Categories).Where(k => k.Configurable).Select(k => k.Key).ToList(),
				AvailableCMSStorefronts = CmsPages.Pages.Where(p => p.Id != "root").Select(p => StorefrontId(c, p.Id)).ToList(),
				ExcludedCollectionMenuItems = new List<string>(),
				AdScreenIdentifiers = new List<object> { new { ScreenName = "HomePage", AdUnitID = "/6499/app/homepage" }, new { ScreenName = "Checkout", AdUnitID = "/6499/app/checkout" } },
				SupportedAdDimensions = new List<object>()
			};
		}

		private static object ContentConfig(HttpContext c, string cc, string lang)
		{
			var root = Root(c);
			var features = Decisions.Features.ToList();
			var collections = (Query(c, "experimentalfeaturecollections") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries);
			features.AddRange(Decisions.Experiments.Where(e => collections.Contains(e.Name, StringComparer.OrdinalIgnoreCase)).SelectMany(e => e.Features));
			return new
			{
				Currency = Catalogue.Currency,
				SiteMapID = Catalogue.SiteMapID,
				BatchID = Catalogue.BatchID,
				ContentVersion,
				RepeatContentVersionCallIn = "300000",
				ContingencyMode = Decisions.Contingency,
				ContingencyRedirect = Decisions.ContingencyRedirect,
				BloomReachAutosuggestDomain = root + "/suggest",
				BloomReachAccountID = Decisions.Account,
				BloomReachDomainKey = Decisions.Domain,
				FeatureInclusions = features.Distinct().ToArray(),
				PersonalisedGiftsRealTimeUrl = root + "/web/personalise?site=[[[SITEURL]]]&callback=[[[CALLBACKURL]]]",
				PersonalisedGiftsCustomGatewayUrl = root + "/web/personalise?site=[[[SITEURL]]]&callback=[[[CALLBACKURL]]]",
				M2MCurtainsAndBlindsCustomGatewayUrl = root + "/web/personalise?site=[[[SITEURL]]]&callback=[[[CALLBACKURL]]]",
				HelpSiteDepartmentItemMaps = Catalogue.Departments.ToDictionary(d => d.Key.Substring(0, 3).ToUpperInvariant(), d => "sizing-" + d.Key),
				DynamicContents = new List<object>()
			};
		}

		private static object DepartmentNode(HttpContext c, string cc, string lang, DepartmentDef d, bool withCategories)
		{
			var api = CatalogueRoot(c, cc, lang);
			var newIn = Catalogue.Products.Any(p => p.Department == d.Key && p.NewIn);
			return new
			{
				Name = d.Name,
				DisplayName = d.Name,
				Url = "/" + d.Key,
				ApiUrl = $"{api}/navigation/{d.Key}",
				TextColor = d.TextColor,
				NewInEnabled = newIn,
				NavHeaderInfo = new { NewInTitle = "New In " + d.Name, NewInLink = $"category/{d.Key}_newin-true", HasNewIn = newIn },
				Categories = withCategories ? CategoryNodes(c, cc, lang, d) : new List<object>()
			};
		}

		private static List<object> CategoryNodes(HttpContext c, string cc, string lang, DepartmentDef d)
		{
			var api = CatalogueRoot(c, cc, lang);
			var nodes = new List<object>();
			foreach (var group in d.Categories.GroupBy(k => k.Header))
			{
				nodes.Add(new { Name = group.Key, DisplayName = group.Key, NavType = "Header" });
				foreach (var k in group)
				{
					nodes.Add(new { Name = k.Name, DisplayName = k.Name, NavType = "Category", Url = "/shop/" + k.Key, ApiUrl = $"{api}/navigation/{d.Key}/{k.Key}" });
				}
			}
			// The page's address carries the "category-" marker the search pixel takes the category from (the text up to the next '-').
			nodes.Add(new { Name = "Shop All " + d.Name, DisplayName = "Shop All " + d.Name, NavType = "Link", Url = $"/shop/category-{d.Key}-all", ApiUrl = $"{api}/category/{d.Key}" });
			nodes.Add(new { Name = "Brands A-Z", DisplayName = "Brands A-Z", NavType = "Link", Url = "/brands/all", ApiUrl = $"{api}/brands/all" });
			var storefront = CmsPages.DepartmentStorefronts.GetValueOrDefault(d.Key);
			if (storefront != null)
			{
				nodes.Add(new { Name = CmsPages.Pages.First(p => p.Id == storefront).Title, NavType = "Storefront", Url = $"{Root(c)}/web/{storefront}" });
			}
			return nodes;
		}

		private static bool InMode(ProductDef p, string mode)
		{
			return mode == "sale" ? p.Sale : p.Clearance;
		}

		/// <summary>The Sale and Clearance departments of the menu, each while any product is in it: the link to its store front (the mode's setup), then a header per department with a link per category, all wildcard keyword searches of that mode; a header's first link (the department's store-front choice) ends in the department's key.</summary>
		private static IEnumerable<object> ReductionDepartments(HttpContext c, string cc, string lang, bool withCategories, string only = null)
		{
			var api = CatalogueRoot(c, cc, lang);
			foreach (var mode in new[] { "sale", "clearance" }.Where(m => only == null || m == only))
			{
				var products = Catalogue.Products.Where(p => InMode(p, mode)).ToList();
				if (products.Count == 0)
				{
					continue;
				}
				var name = char.ToUpperInvariant(mode[0]) + mode.Substring(1);
				var categories = new List<object> { new { Name = "Shop All " + name, DisplayName = "Shop All " + name, NavType = "Link", Url = "/" + mode, ApiUrl = $"{api}/{mode}/setup/" } };
				foreach (var d in Catalogue.Departments.Where(d => products.Any(p => p.Department == d.Key)))
				{
					var keys = d.Categories.Where(k => products.Any(p => p.Category == k.Key)).ToList();
					categories.Add(new { Name = d.Name, DisplayName = d.Name, NavType = "Header", Categories = new[] { new { Name = "All " + d.Name, DisplayName = "All " + d.Name, Url = $"/{mode}/{d.Key}", ApiUrl = $"{api}/{mode}/category/{d.Key}?keyword=*" } } });
					categories.AddRange(keys.Select(k => new { Name = k.Name, DisplayName = k.Name, NavType = "Link", Url = $"/{mode}/{k.Key}", ApiUrl = $"{api}/{mode}/search?keyword=*&filters=category-{k.Key}" }));
				}
				yield return new
				{
					Name = name,
					DisplayName = name,
					Url = "/" + mode,
					ApiUrl = $"{api}/navigation/{mode}",
					TextColor = "#D0021B",
					NewInEnabled = false,
					Categories = withCategories ? categories : new List<object>()
				};
			}
		}

		private static IResult SecondaryNavigation(HttpContext c, string cc, string lang, string dept)
		{
			if (dept == "sale" || dept == "clearance")
			{
				var reduction = ReductionDepartments(c, cc, lang, true, dept).ToList();
				return reduction.Count == 0 ? Results.NotFound() : Json(new { Navigation = new { Departments = reduction } });
			}
			var d = Catalogue.Departments.FirstOrDefault(x => x.Key == dept);
			return d == null ? Results.NotFound() : Json(new { Navigation = new { Departments = new[] { DepartmentNode(c, cc, lang, d, true) } } });
		}

		private static IResult TertiaryNavigation(HttpContext c, string cc, string lang, string dept, string cat)
		{
			var d = Catalogue.Departments.FirstOrDefault(x => x.Key == dept);
			var k = d?.Categories.FirstOrDefault(x => x.Key == cat);
			if (k == null)
			{
				return Results.NotFound();
			}
			var api = CatalogueRoot(c, cc, lang);
			var items = Catalogue.Products.Where(p => p.Category == k.Key).ToList();
			var subs = new List<object> { new { Name = "All " + k.Name, DisplayName = "All " + k.Name, Url = "/shop/" + k.Key, ApiUrl = $"{api}/category/{k.Key}" } };
			subs.AddRange(items.Where(p => p.NewIn).Take(1).Select(p => new { Name = "New In", DisplayName = "New In", Url = $"/shop/{k.Key}_newin-true", ApiUrl = $"{api}/category/{k.Key}_newin-true" }));
			subs.AddRange(items.Select(p => p.Brand).Distinct().Select(brand => new { Name = brand, DisplayName = brand, Url = $"/shop/{k.Key}_brand-{Slug(brand)}", ApiUrl = $"{api}/category/{k.Key}_brand-{Slug(brand)}" }));
			return Json(new { Navigation = new { Departments = new[] { new { Name = d.Name, Url = "/" + d.Key, Categories = new[] { new { Name = k.Name, DisplayName = k.Name, NavType = "Category", Url = "/shop/" + k.Key, ApiUrl = $"{api}/navigation/{d.Key}/{k.Key}", SubCategories = subs } } } } } });
		}

		public static string Slug(string text)
		{
			return new string((text ?? "").ToLowerInvariant().Where(char.IsLetterOrDigit).ToArray());
		}

		/// <summary>The value a product has for one filter group.</summary>
		private static string[] FacetValues(ProductDef p, string group)
		{
			switch (group)
			{
				case "category": return new[] { p.Category };
				case "colour": return new[] { Slug(p.Colour) };
				case "size": return p.Options.Where(o => o.Stock > 0).Select(o => Slug(o.Name)).ToArray();
				case "brand": return new[] { Slug(p.Brand) };
				case "fit": return string.IsNullOrEmpty(p.Fit) ? new string[0] : new[] { Slug(p.Fit) };
				case "price": return PriceBands.Where(b => p.Price >= double.Parse(b[2]) && p.Price < double.Parse(b[3])).Select(b => b[0]).ToArray();
				case "newin": return p.NewIn ? new[] { "true" } : new string[0];
				default: return new string[0];
			}
		}

		private static string FacetLabel(ProductDef p, string group, string value)
		{
			switch (group)
			{
				case "category": return Catalogue.Departments.SelectMany(d => d.Categories).FirstOrDefault(k => k.Key == value)?.Name ?? value;
				case "colour": return p.Colour;
				case "size": return p.Options.First(o => Slug(o.Name) == value).Name;
				case "brand": return p.Brand;
				case "fit": return p.Fit;
				case "price": return PriceBands.First(b => b[0] == value)[1];
				default: return value;
			}
		}

		/// <summary>
		/// Category ("category/women-dresses_colour-navy/srt-24"), keyword ("search?keyword=linen&amp;filters=colour-navy_srt-24") and sale or
		/// clearance searches: the tokens after the category key are filters ("group-value"), the sort ("sort-x") and the record offset ("srt-n").
		/// </summary>
		private static IResult Search(HttpContext c, string cc, string lang, string mode, string spec, string keyword, string filterText)
		{
			var api = CatalogueRoot(c, cc, lang);
			string categoryKey = null;
			var tokens = new List<string>();
			if (spec != null)
			{
				spec = spec.Split('&', '?')[0];
				var parts = spec.Split(new[] { '/', '_' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
				if (parts.Count == 0)
				{
					return Results.NotFound();
				}
				categoryKey = parts[0];
				tokens.AddRange(parts.Skip(1));
				var known = Catalogue.Departments.Any(d => d.Key == categoryKey || d.Categories.Any(k => k.Key == categoryKey)) || categoryKey == "all";
				if (!known)
				{
					return Results.NotFound();
				}
			}
			else
			{
				if (string.IsNullOrWhiteSpace(keyword))
				{
					return Results.BadRequest();
				}
				tokens.AddRange((filterText ?? "").Split('_', StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()));
			}

			var filters = new Dictionary<string, HashSet<string>>();
			var sort = "relevance";
			var offset = 0;
			foreach (var token in tokens)
			{
				var dash = token.IndexOf('-');
				if (dash <= 0)
				{
					continue;
				}
				var group = token.Substring(0, dash);
				var value = token.Substring(dash + 1);
				if (group == "sort")
				{
					sort = value;
				}
				else if (group == "srt")
				{
					int.TryParse(value, out offset);
				}
				else
				{
					if (!filters.TryGetValue(group, out var set))
					{
						filters[group] = set = new HashSet<string>();
					}
					set.Add(value);
				}
			}

			var words = keyword == null || keyword == "*" ? new string[0] : keyword.ToLowerInvariant().Split(new[] { ' ', '+', ',' }, StringSplitOptions.RemoveEmptyEntries);
			var directHit = words.Length == 1 ? FindProduct(words[0]) : null;
			IEnumerable<ProductDef> pool = Catalogue.Products;
			if (mode == "sale")
			{
				pool = pool.Where(p => p.Sale);
			}
			else if (mode == "clearance")
			{
				pool = pool.Where(p => p.Clearance);
			}
			if (categoryKey != null && categoryKey != "all")
			{
				pool = pool.Where(p => p.Category == categoryKey || p.Department == categoryKey);
			}
			if (directHit != null)
			{
				pool = pool.Where(p => p == directHit);
			}
			else if (words.Length > 0)
			{
				pool = pool.Where(p => words.All(w => SearchText(p).Contains(w)));
			}
			var candidates = pool.ToList();

			bool Passes(ProductDef p, string except) => filters.All(f => f.Key == except || FacetValues(p, f.Key).Any(f.Value.Contains));
			var matched = candidates.Where(p => Passes(p, null)).ToList();
			switch (sort)
			{
				case "pricelow": matched = matched.OrderBy(p => p.Price).ToList(); break;
				case "pricehigh": matched = matched.OrderByDescending(p => p.Price).ToList(); break;
				case "newin": matched = matched.OrderByDescending(p => p.NewIn).ThenBy(p => p.Name).ToList(); break;
				case "rating": matched = matched.OrderByDescending(p => p.Rating).ToList(); break;
				default: matched = matched.OrderByDescending(p => words.Count(w => p.Name.ToLowerInvariant().Contains(w))).ThenByDescending(p => p.Reviews.Count).ToList(); break;
			}

			var total = matched.Count;
			var pageTotal = Math.Max(1, (total + PageSize - 1) / PageSize);
			offset = Math.Max(0, Math.Min(offset, (pageTotal - 1) * PageSize));
			var page = matched.Skip(offset).Take(PageSize).ToList();

			string Build(Dictionary<string, HashSet<string>> f, string s, int o)
			{
				var parts = f.OrderBy(x => x.Key).SelectMany(x => x.Value.OrderBy(v => v).Select(v => $"{x.Key}-{v}")).ToList();
				if (s != "relevance")
				{
					parts.Add("sort-" + s);
				}
				if (spec != null)
				{
					var path = (mode == "" ? "/category/" : $"/{mode}/category/") + string.Join("_", new[] { categoryKey }.Concat(parts));
					return api + path + (o > 0 ? "/srt-" + o : "");
				}
				if (o > 0)
				{
					parts.Add("srt-" + o);
				}
				var q = (mode == "" ? "/search" : $"/{mode}/search") + "?Keyword=" + Uri.EscapeDataString(keyword);
				return api + q + (parts.Count > 0 ? "&filters=" + string.Join("_", parts) : "") + (mode == "" ? "&DirectPIDEnabled=true" : "");
			}
			string WebUrl(string apiUrl) => apiUrl.Replace(api, Root(c) + "/web").Replace("/category/", "/shop/");
			Dictionary<string, HashSet<string>> Toggle(string group, string value)
			{
				var copy = filters.ToDictionary(x => x.Key, x => new HashSet<string>(x.Value));
				if (!copy.TryGetValue(group, out var set))
				{
					copy[group] = set = new HashSet<string>();
				}
				if (!set.Remove(value))
				{
					set.Add(value);
				}
				if (set.Count == 0)
				{
					copy.Remove(group);
				}
				return copy;
			}

			var searchFilters = new List<object>();
			foreach (var group in FilterNames.Keys)
			{
				if (group == "category" && categoryKey != null && Catalogue.Departments.SelectMany(d => d.Categories).Any(k => k.Key == categoryKey))
				{
					continue;
				}
				var within = candidates.Where(p => Passes(p, group)).ToList();
				var options = candidates.SelectMany(p => FacetValues(p, group).Select(v => (v, label: FacetLabel(p, group, v)))).GroupBy(x => x.v).Select(g => new
				{
					Name = g.First().label,
					Value = g.Key,
					Description = g.First().label,
					Count = within.Count(p => FacetValues(p, group).Contains(g.Key)).ToString(),
					Selected = (filters.TryGetValue(group, out var sel) && sel.Contains(g.Key)) ? "true" : "false",
					Disabled = within.Any(p => FacetValues(p, group).Contains(g.Key)) ? "false" : "true",
					ApiUrl = Build(Toggle(group, g.Key), sort, 0),
					Url = WebUrl(Build(Toggle(group, g.Key), sort, 0))
				}).OrderBy(o => group == "size" ? candidates.SelectMany(p => p.Options).Select(x => Slug(x.Name)).ToList().IndexOf(o.Value) : 0).ThenBy(o => group == "size" ? "" : o.Name).ToList();
				if (options.Count > 0)
				{
					searchFilters.Add(new { Name = group, DisplayName = FilterNames[group], Display = true, BaseUrl = Build(filters.Where(x => x.Key != group).ToDictionary(x => x.Key, x => x.Value), sort, 0), FilterOptions = options });
				}
			}

			// A brand's page (one brand chosen) is named after the brand, whatever its category.
			var categoryName = Catalogue.Products.FirstOrDefault(p => filters.GetValueOrDefault("brand") is { Count: 1 } brand && brand.Contains(Slug(p.Brand)))?.Brand
				?? Catalogue.Departments.SelectMany(d => d.Categories).FirstOrDefault(k => k.Key == categoryKey)?.Name
				?? Catalogue.Departments.FirstOrDefault(d => d.Key == categoryKey)?.Name;
			var suggestions = total == 0 && words.Length > 0 ? Vocabulary().Where(v => words.Any(w => Distance(v, w) <= 2)).Take(3).Select((v, i) => new { Rank = (i + 1).ToString(), Value = v }).ToList() : null;
			var current = Build(filters, sort, offset);
			var response = new
			{
				Currency = Catalogue.Currency,
				SEO = new { FooterTitle = categoryName ?? keyword },
				ItemCodeSearchBestShot = directHit?.Images.FirstOrDefault(),
				Search = new
				{
					SearchSuggestions = (object)suggestions ?? new object[0],
					SearchConfig = new
					{
						ApiDomain = api,
						FreeTextSearchTerm = keyword,
						SearchTerm = keyword == "*" && mode != "" ? char.ToUpperInvariant(mode[0]) + mode.Substring(1) : keyword ?? categoryName,
						TotalResults = total.ToString(),
						PageIndex = (offset / PageSize + 1).ToString(),
						PageTotal = pageTotal.ToString(),
						LastUpdated = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ"),
						IsBrandedResults = filters.TryGetValue("brand", out var brandSel) && brandSel.Count == 1,
						Layout = "Portrait",
						CurrentPage = new { ApiUrl = current, Url = WebUrl(current) },
						WelvalinPage = offset + PageSize < total ? new { ApiUrl = Build(filters, sort, offset + PageSize), Url = WebUrl(Build(filters, sort, offset + PageSize)) } : null,
						PreviousPage = offset > 0 ? new { ApiUrl = Build(filters, sort, offset - PageSize), Url = WebUrl(Build(filters, sort, offset - PageSize)) } : null,
						ClearedFiltersPage = new { ApiUrl = Build(new Dictionary<string, HashSet<string>>(), sort, 0), Url = WebUrl(Build(new Dictionary<string, HashSet<string>>(), sort, 0)) },
						SearchResultsPerPage = new[] { new { DisplayName = PageSize.ToString(), IsDefault = "true", Selected = "true", Value = PageSize.ToString() } },
						SearchResultsSortBy = Sorts.Select(s => new { DisplayName = s[1], IsDefault = s[0] == "relevance" ? "true" : "false", Selected = s[0] == sort ? "true" : "false", Value = s[0], ApiUrl = Build(filters, s[0], 0) }).ToList()
					},
					SearchResults = new
					{
						BannerContent = new
						{
							ContentText = categoryName == null ? null : $"{total} {categoryName}",
							QuickFilters = searchFilters.Count == 0 || spec == null || mode != "" ? null : matched.Select(p => p.Colour).Distinct().Take(4).Select(colour => new { Title = colour, FilterUrl = Build(Toggle("colour", Slug(colour)), sort, 0).Replace(api + "/category", "/shop") }).ToList()
						},
						Items = page.Select(p => SearchItem(c, cc, lang, p)).ToList(),
						BaseUrl = api,
						SearchImageBaseUrl = Root(c) + "/cdn/images/",
						SearchImageHighResBaseUrl = Root(c) + "/cdn/images/",
						SearchImageLowResBaseUrl = Root(c) + "/cdn/images/",
						SwatchImageBaseUrl = Root(c) + "/cdn/images/",
						SwatchImageHighResBaseUrl = Root(c) + "/cdn/images/",
						StudioShotBaseUrl = Root(c) + "/cdn/images/"
					},
					SearchFilter = searchFilters
				}
			};
			return Json(new { SearchResponse = response });
		}

		private static string SearchText(ProductDef p)
		{
			return $"{p.Name} {p.Brand} {p.Colour} {p.Category} {p.Department} {p.Description} {p.Fit}".ToLowerInvariant();
		}

		private static IEnumerable<string> Vocabulary()
		{
			return Catalogue.Products.SelectMany(p => SearchText(p).Split(new[] { ' ', '-', ',', '.' }, StringSplitOptions.RemoveEmptyEntries)).Where(w => w.Length > 2 && w.All(char.IsLetter)).Distinct();
		}

		private static int Distance(string a, string b)
		{
			var d = new int[a.Length + 1, b.Length + 1];
			for (int i = 0; i <= a.Length; i++)
			{
				d[i, 0] = i;
			}
			for (int j = 0; j <= b.Length; j++)
			{
				d[0, j] = j;
			}
			for (int i = 1; i <= a.Length; i++)
			{
				for (int j = 1; j <= b.Length; j++)
				{
					d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
				}
			}
			return d[a.Length, b.Length];
		}

		public static string PriceText(ProductDef p)
		{
			var symbol = Catalogue.Currency.Symbol;
			return p.MinPrice == p.MaxPrice ? Money(symbol, p.MinPrice) : $"{Money(symbol, p.MinPrice)} - {Money(symbol, p.MaxPrice)}";
		}

		/// <summary>A list price as the product list shows it: bare amounts (the app adds the currency symbol), a range as "10 - 20".</summary>
		public static string BarePriceText(ProductDef p)
		{
			return p.MinPrice == p.MaxPrice ? Money("", p.MinPrice) : $"{Money("", p.MinPrice)} - {Money("", p.MaxPrice)}";
		}

		private static object SearchItem(HttpContext c, string cc, string lang, ProductDef p)
		{
			var api = CatalogueRoot(c, cc, lang);
			object Colourway(ProductDef x) => new { ItemNumber = x.Dashed, Colour = x.Colour, Name = x.Name, Price = BarePriceText(x), SearchImage = x.Images.First(), SwatchImage = x.Images.First(), ApiUrl = ItemApiUrl(api, x), Url = ItemWebPath(x) };
			return new
			{
				ItemNumber = p.Dashed,
				SkuId = p.ItemNumber,
				Name = p.Name,
				Brand = p.Brand,
				Colour = p.Colour,
				Colours = Catalogue.Products.Where(x => x.Style == p.Style).Select(Colourway).ToList(),
				Price = BarePriceText(p),
				MinPrice = p.MinPrice.ToString("0.00"),
				WasPrice = p.WasPrice.HasValue ? Money(Catalogue.Currency.Symbol, p.WasPrice.Value) : null,
				IsDiscount = p.Discounted,
				FurtherReductions = p.Clearance ? "true" : "false",
				History = p.PriceHistory == null ? null : new { PriceHistory = p.PriceHistory.Select(h => new { Date = h.Key, Price = Money("", h.Value) }).ToList() },
				NewIn = p.NewIn ? "true" : "false",
				ItemFit = p.Fit,
				Composition = p.Composition,
				SearchImage = p.Images.First(),
				SwatchImage = p.Images.First(),
				ApiUrl = ItemApiUrl(api, p),
				Url = ItemWebPath(p),
				Ratings = p.Reviews.Count == 0 ? null : new { AverageOverallRating = p.Rating, TotalReviewCount = p.Reviews.Count },
				ItemOptions = p.Options.Select(o => new { o.OptionNumber, o.Name, Price = Money("", o.Price ?? p.Price), OriginalPrice = p.WasPrice.HasValue ? Money("", p.WasPrice.Value) : null, Stock = new { Status = StockStatus(o.Stock), Text = StockText(o.Stock), Quantity = o.Stock } }).ToList(),
				IsPersonalised = p.Personalised
			};
		}

		public static object OptionNode(ProductDef p, OptionDef o)
		{
			var price = o.Price ?? p.Price;
			return new
			{
				OptionNumber = o.OptionNumber,
				Name = o.Name,
				Price = Money("", price),
				FormattedPrice = Money(Catalogue.Currency.Symbol, price),
				OriginalPrice = p.WasPrice.HasValue ? Money("", p.WasPrice.Value) : null,
				Stock = p.ComingSoon && o.Stock == 0 ? new { Status = "ComingSoon", Text = "Coming Soon", Quantity = 0 } : new { Status = StockStatus(o.Stock), Text = StockText(o.Stock), Quantity = o.Stock }
			};
		}

		private static object ItemResponse(ProductDef p, string linkedOption)
		{
			return new
			{
				ItemOptionInfo = new
				{
					ItemNumber = p.Dashed,
					StyleName = p.Name,
					SubStyleText = p.Colour,
					IsComingSoon = p.ComingSoon,
					IsComingSoonEnabled = p.ComingSoon,
					Options = p.Options.Select(o => OptionNode(p, o)).ToList(),
					SelectedOption = linkedOption == null ? null : p.Options.Where(o => o.OptionNumber == linkedOption).Select(o => OptionNode(p, o)).FirstOrDefault()
				}
			};
		}

		private static object MediaNode(HttpContext c, ProductDef p)
		{
			return new
			{
				ImageBaseUrl = Root(c) + "/cdn/images/",
				ValidImageTypes = new[] { "XXL", "XL", "ThumbNail", "ImageProductPage", "AltView" },
				MediaItems = p.Images.Select((f, i) => new { FileName = f, Name = p.Dashed + "-" + (i + 1), Type = "image" }).ToList()
			};
		}

		private static object ProductContent(HttpContext c, string cc, string lang, ProductDef p)
		{
			var api = CatalogueRoot(c, cc, lang);
			var symbol = Catalogue.Currency.Symbol;
			var family = Catalogue.Products.Where(x => x.Style == p.Style).OrderBy(x => x != p).ToList();
			var department = Catalogue.Departments.First(d => d.Key == p.Department);
			var category = department.Categories.First(k => k.Key == p.Category);
			var style = new
			{
				Target = p.Dashed,
				Name = p.Name,
				Brand = p.Brand,
				Category = category.Name,
				Description = p.Description,
				Composition = p.Composition,
				FulfilmentType = category.Configurable ? "Linked" : p.Personalised ? "P" : "Standard",
				Personalisation = p.Personalised ? "Y" : "N",
				PersonalisedGiftTheme = p.Personalised ? "1" : null,
				PageReference = p.ItemNumber,
				ImageUrl = p.Images.First(),
				Price = p.MinPrice.ToString("0.00"),
				FormattedCost = PriceText(p),
				Logos = new object[0],
				Media = MediaNode(c, p),
				SubStyle = family.GroupBy(x => x.Fit).Select(g => new
				{
					Fit = g.Key,
					Colours = g.Select(x => new
					{
						Colour = x.Colour,
						ItemNumber = x.Dashed,
						RawItemNumber = x.ItemNumber,
						ApiUrl = ItemApiUrl(api, x),
						PriceHistory = x.PriceHistory?.Select(h => new { Date = h.Key, Price = Money("", h.Value) }).ToList(),
						DDFulfiller = x.Personalised ? "CG" : null,
						Url = ItemWebPath(x),
						ImageUrl = x.Images.First(),
						SwatchImageUrl = x.Images.First(),
						AltImageImageURLs = x.Images.Skip(1).Select(f => Root(c) + "/cdn/images/AltItemShot/" + f).ToList(),
						// The phone product page formats a colour's file names with the image type ("shotview", ...) and loads them as they are.
						Media = new { ImageBaseUrl = Root(c) + "/cdn/images/", ValidImageTypes = new[] { "XXL", "XL", "ThumbNail", "ImageProductPage", "AltView" }, MediaItems = x.Images.Select((f, i) => new { FileName = Root(c) + "/cdn/images/{0}/" + f, Name = x.Dashed + "-" + (i + 1), Type = "image" }).ToList() },
						Options = x.Options.Select(o => OptionNode(x, o)).ToList()
					}).ToList()
				}).ToList()
			};
			var shot = new { Media = MediaNode(c, p), Styles = new[] { style } };
			return new
			{
				ProductName = p.Name,
				ItemNumber = p.Dashed,
				Media = MediaNode(c, p),
				Style = style,
				Departments = new[]
				{
					new
					{
						Name = department.Name,
						Url = "/" + department.Key,
						Collections = new[] { new { Name = category.Name, Stories = new[] { new { Spreads = new[] { new { Page = (int?)null, Book = category.Key, Url = ItemWebPath(p), Shots = new[] { shot } } } } } } }
					}
				}
			};
		}

		private static IResult Reviews(HttpContext c, string code)
		{
			var p = FindProduct(code);
			if (p == null)
			{
				return Results.NotFound();
			}
			var sortBy = (Query(c, "sortby") ?? "submissiontime:desc").Split(':');
			var size = ParseInt(Query(c, "pagesize"), 8);
			var number = ParseInt(Query(c, "pagenumber"), 1);
			IEnumerable<ReviewDef> ordered = sortBy[0] == "rating" ? p.Reviews.OrderBy(r => r.Score) : p.Reviews.OrderBy(r => r.Date);
			if (sortBy.Length > 1 && sortBy[1] == "desc")
			{
				ordered = ordered.Reverse();
			}
			return Json(new
			{
				Results = ordered.Skip((number - 1) * size).Take(size).Select(r => new
				{
					Ratings = new { Score = r.Score },
					Review = new { Title = r.Title, Text = r.Text, SubmissionTime = DateTime.Parse(r.Date), IsRecommended = r.Recommended },
					User = new { Nickname = r.Nickname, Location = r.Location, AgeRange = r.AgeRange, Gender = r.Gender },
					ClientResponses = r.Response == null ? new object[0] : new object[] { new { Name = "Customer Services", Date = DateTime.Parse(r.Date).AddDays(2), Response = r.Response } }
				}).ToList(),
				ReviewItem = new
				{
					ReviewStatistics = new
					{
						TotalReviewCount = p.Reviews.Count,
						AverageOverallRating = p.Rating,
						RatingDistribution = Enumerable.Range(1, 5).Select(v => new { RatingValue = v, Count = p.Reviews.Count(r => r.Score == v) }).ToList()
					}
				},
				TotalResults = p.Reviews.Count
			});
		}

		private static IResult SizingGuide(HttpContext c, string code)
		{
			var p = FindProduct(code);
			if (p == null)
			{
				return Results.NotFound();
			}
			if (p.SizeGuide == null || !Catalogue.SizeGuides.TryGetValue(p.SizeGuide, out var g))
			{
				return Json(new { Valid = false });
			}
			return Json(new
			{
				Valid = true,
				Links = new[] { new { Text = g.Title, Url = "#table" }, new { Text = "How to measure", Url = "#measure" } },
				MeasureInstructions = new
				{
					Header = "How to measure",
					Id = "#measure",
					ImageUrl = Root(c) + "/cdn/images/measure-" + p.SizeGuide + ".png",
					Instructions = g.Instructions.Select((t, i) => new { Index = i + 1, Title = g.Measures.ElementAtOrDefault(i) ?? "Tip", Description = t }).ToList()
				},
				Logo = new { BackgroundColour = "FFFFFF", ImageUrl = Root(c) + "/cdn/images/logo-" + Slug(p.Brand) + ".png" },
				Switches = new[] { new { Title = "cm", Value = "cm", Selected = true }, new { Title = "inches", Value = "in", Selected = false } },
				SizeGuideTables = new[]
				{
					new
					{
						Title = g.Title,
						Id = "#table",
						Description = "Body measurements in cm",
						// A row per size: the size's cell, then a cell per measure whose values are keyed by the switch titles.
						Rows = new[] { new { IsHeader = true, Cells = new[] { "Size" }.Concat(g.Measures).Select(t => new { Title = t, Measurements = new Dictionary<string, string>() }).ToList() } }
							.Concat(g.Rows.Select(r => new { IsHeader = false, Cells = new[] { new { Title = r[0], Measurements = new Dictionary<string, string>() } }.Concat(r.Skip(1).Select(v => new { Title = (string)null, Measurements = new Dictionary<string, string> { ["cm"] = v, ["inches"] = double.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var cm) ? Math.Round(cm / 2.54, 1).ToString(System.Globalization.CultureInfo.InvariantCulture) : v } })).ToList() })).ToList()
					}
				}
			});
		}

		private static object Brands(HttpContext c, string cc, string lang)
		{
			var api = CatalogueRoot(c, cc, lang);
			var brands = Catalogue.Products.Select(p => p.Brand).Distinct().OrderBy(x => x).ToList();
			var letters = Enumerable.Range('A', 26).Select(i => ((char)i).ToString()).ToList();
			return new
			{
				BrandDirectory = letters.Select(l => new
				{
					Alphabet = l,
					Active = brands.Any(x => x.StartsWith(l, StringComparison.OrdinalIgnoreCase)),
					BrandLabels = brands.Where(x => x.StartsWith(l, StringComparison.OrdinalIgnoreCase)).Select(x => new { Name = x, Property = Slug(x), ApiUrl = $"{api}/category/all_brand-{Slug(x)}" }).ToList()
				}).Where(d => d.Active).ToList(),
				BrandCategory = new[] { (Name: "All", Key: "all") }.Concat(Catalogue.Departments.Select(d => (d.Name, d.Key))).Select(d => new
				{
					Name = d.Name,
					Url = "/" + d.Key,
					CategoryBanner = Catalogue.Products.Where(p => d.Key == "all" || p.Department == d.Key).Select(p => p.Brand).Distinct().Select(x => new { Name = x, Url = $"{api}/category/{d.Key}_brand-{Slug(x)}", Image = Root(c) + "/cdn/images/brand-" + Slug(x) + ".png" }).ToList()
				}).ToList(),
				AlphabetGroup = new Dictionary<string, string> { ["A-M"] = "ABCDEFGHIJKLM", ["N-Z"] = "NOPQRSTUVWXYZ" }
			};
		}

		private static IResult Suggestions(HttpContext c, string cc, string lang, string word)
		{
			if (string.IsNullOrWhiteSpace(word))
			{
				return Results.BadRequest();
			}
			var q = word.ToLowerInvariant();
			var terms = Vocabulary().Concat(Catalogue.Products.Select(p => p.Name.ToLowerInvariant())).Distinct().Where(t => t.Contains(q)).OrderBy(t => t.IndexOf(q)).ThenBy(t => t.Length).Take(8).ToList();
			var products = Catalogue.Products.Where(p => SearchText(p).Contains(q)).Take(4).Select(p => new
			{
				pid = p.Dashed,
				title = p.Name,
				price = p.WasPrice ?? p.Price,
				sale_price = p.Price,
				thumb_image = Root(c) + "/cdn/images/" + p.Images.First(),
				link = Root(c) + "/web" + ItemWebPath(p),
				Url = ItemWebPath(p),
				productType = p.Category
			}).ToList();
			return Json(new { response = new { q = word, numfound = products.Count, suggestions = terms.Select(t => new { q = t, dq = t }).ToList(), products } });
		}

		/// <summary>
		/// A mode's store-front setup: one node of the mode whose categories are its departments (each a wildcard search whose last path segment is the department's key,
		/// which the app asks setup/{key} for), with a department's categories as its sub categories. setup/{key} gives the same for the department holding the key.
		/// </summary>
		private static IResult SaleSetup(HttpContext c, string cc, string lang, string mode, string seg)
		{
			var api = CatalogueRoot(c, cc, lang);
			bool In(ProductDef p) => mode == "sale" ? p.Sale : p.Clearance;
			var departments = Catalogue.Departments.Where(d => Catalogue.Products.Any(p => p.Department == d.Key && In(p))).ToList();
			if (seg != null)
			{
				departments = departments.Where(d => d.Key == seg || d.Categories.Any(k => k.Key == seg)).ToList();
				if (departments.Count == 0)
				{
					return Results.NotFound();
				}
			}
			var nodes = departments.Select(d => new
			{
				Name = d.Name,
				DisplayName = d.Name,
				Url = $"/{mode}/{d.Key}",
				ApiUrl = $"{api}/{mode}/category/{d.Key}?keyword=*",
				SubCategories = d.Categories.Where(k => Catalogue.Products.Any(p => p.Category == k.Key && In(p))).Select(k => new { Name = k.Name, DisplayName = k.Name, ApiUrl = $"{api}/{mode}/category/{k.Key}?keyword=*" }).ToList()
			}).ToList();
			var storefront = new
			{
				StorefrontContent = departments.Select(d => new
				{
					Img = $"{Root(c)}/cdn/images/{mode}-{d.Key}.png",
					ImgOrientation = "Landscape",
					ImageSizes = new[] { "640x320" },
					Map = new[] { new { Shape = "rect", Coords = "0,0,640,320", Alt = $"{d.Name} {mode}", ApiUrl = $"{api}/{mode}/search?Keyword=*&filters=category-{string.Join("_category-", d.Categories.Select(k => k.Key))}" } }
				}).ToList()
			};
			var name = char.ToUpperInvariant(mode[0]) + mode.Substring(1);
			return Json(new { Departments = new[] { new { Name = name, DisplayName = name, Url = "/" + mode, ApiUrl = $"{api}/{mode}/setup/", Categories = nodes } }, Storefront = storefront });
		}

		/// <summary>A PNG of one flat colour taken from the file name, so every image the app asks for exists and differs.</summary>
		public static byte[] Png(int width, int height, string name)
		{
			var hash = SHA256.HashData(Encoding.UTF8.GetBytes(name ?? ""));
			var raw = new byte[(width * 3 + 1) * height];
			for (int y = 0; y < height; y++)
			{
				var row = y * (width * 3 + 1);
				for (int x = 0; x < width; x++)
				{
					raw[row + 1 + x * 3] = hash[0];
					raw[row + 2 + x * 3] = hash[1];
					raw[row + 3 + x * 3] = hash[2];
				}
			}
			using var compressed = new MemoryStream();
			using (var z = new ZLibStream(compressed, CompressionLevel.Fastest, true))
			{
				z.Write(raw, 0, raw.Length);
			}
			using var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			void Chunk(string type, byte[] data)
			{
				var len = BitConverter.GetBytes(data.Length);
				Array.Reverse(len);
				png.Write(len);
				var body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
				png.Write(body);
				var crc = BitConverter.GetBytes(Crc32(body));
				Array.Reverse(crc);
				png.Write(crc);
			}
			var header = new byte[13];
			header[0] = (byte)(width >> 24); header[1] = (byte)(width >> 16); header[2] = (byte)(width >> 8); header[3] = (byte)width;
			header[4] = (byte)(height >> 24); header[5] = (byte)(height >> 16); header[6] = (byte)(height >> 8); header[7] = (byte)height;
			header[8] = 8;
			header[9] = 2;
			Chunk("IHDR", header);
			Chunk("IDAT", compressed.ToArray());
			Chunk("IEND", new byte[0]);
			return png.ToArray();
		}

		private static uint Crc32(byte[] data)
		{
			uint crc = 0xFFFFFFFF;
			foreach (var b in data)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
				}
			}
			return ~crc;
		}
	}
}
