// Stand-in for the retailer's CMS: the HTML home page and storefront pages (catalogue content/* and the /cms fragment service), image-map storefronts and the sofa configurator content.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
	public sealed partial class CmsData
	{
		public List<CmsPageDef> Pages { get; set; }
		public Dictionary<string, string> DepartmentStorefronts { get; set; }
	}

	public sealed partial class CmsPageDef
	{
		public string Id { get; set; }
		public string Title { get; set; }
		public long LastChanged { get; set; }
		public List<CmsBlockDef> Blocks { get; set; }
	}

	public sealed partial class CmsBlockDef
	{
		public string Title { get; set; }
		public string Kind { get; set; }
		public string Target { get; set; }
		public string Image { get; set; }
	}

	public static partial class Program
	{
		public static readonly CmsData CmsPages = Load<CmsData>("cms.json");

		/// <summary>The id the app derives from a storefront link ({root}/web/{id}): the link's path without its slashes at the ends.</summary>
		public static string StorefrontId(HttpContext c, string id)
		{
			return (c.Request.PathBase.Value + "/web/" + id).Trim('/');
		}

		private static void MapCms(WebApplication app)
		{
			const string b = "/catalogue/v3/{cc}/{lang}/content/";
			app.MapGet(b + "CmsHtmlHomePage", (HttpContext c, string cc, string lang) => CmsHtml(c, cc, lang, "root", null));
			app.MapGet(b + "GetCMSHtml", (HttpContext c, string cc, string lang) => CmsHtml(c, cc, lang, PageIdFrom(Query(c, "pageid")), null));
			app.MapGet(b + "CmsHomePage", (HttpContext c, string cc, string lang) => Json(Storefront(c, cc, lang, CmsPages.Pages.First(p => p.Id == "root"))));
			app.MapGet(b + "GetSBCContent", (HttpContext c, string cc, string lang) => SofaContent(c, cc, lang, Query(c, "url")));
			app.MapGet(b + "{dept}", (HttpContext c, string cc, string lang, string dept) => DepartmentLanding(c, cc, lang, Clean(dept)));
			app.MapGet("/web/shop/{**spec}", (HttpContext c, string spec) =>
			{
				var tokens = Clean(spec).Split('_', '/').Where(t => t.Length > 0).ToList();
				var key = tokens.FirstOrDefault() ?? "all";
				var filters = tokens.Skip(1).Select(t => t.Split('-', 2)).Where(t => t.Length == 2).ToList();
				var products = Catalogue.Products.Where(p => (key == "all" || p.Category == key || p.Department == key) && filters.All(f => FacetValues(p, f[0]).Contains(f[1]))).ToList();
				return WebList(c, Catalogue.Departments.SelectMany(d => d.Categories).FirstOrDefault(k => k.Key == key)?.Name ?? Catalogue.Departments.FirstOrDefault(d => d.Key == key)?.Name ?? "Shop", products);
			});
			app.MapGet("/web/search", (HttpContext c) =>
			{
				var words = (Query(c, "w") ?? "").ToLowerInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries);
				return words.Length == 0 ? Results.BadRequest() : WebList(c, "Search: " + string.Join(" ", words), Catalogue.Products.Where(p => words.All(w => SearchText(p).Contains(w))).ToList());
			});
			app.MapGet("/web/style/{style}/{code}", (HttpContext c, string style, string code) =>
			{
				var p = FindProduct(code);
				if (p == null)
				{
					return Results.NotFound();
				}
				string options;
				lock (Gate)
				{
					options = string.Join("", p.Options.Select(o => $"<li>{Html(o.Name)} - {Money(Catalogue.Currency.Symbol, o.Price ?? p.Price)} - {StockText(o.Stock)}</li>"));
				}
				return Page(c, p.Name, $"<img src=\"{Root(c)}/cdn/images/{p.Images.First()}\" alt=\"{Html(p.Name)}\"/><p>{Html(p.Colour)} - {PriceText(p)}</p><p>{Html(p.Description)}</p><ul>{options}</ul>");
			});
			app.MapGet("/web/storelocator", (HttpContext c) => Page(c, "Store Locator", "<ul>" + string.Join("", Stores.Stores.Select(s => $"<li>{Html(s.BranchName)}, {Html(s.Address["Town"])} {Html(s.Address["PostalCode"])} - {Html(s.Telephone)}</li>")) + "</ul>"));
			app.MapGet("/web/personalise", (HttpContext c) =>
			{
				var callback = Query(c, "callback");
				if (callback == null)
				{
					return Results.BadRequest();
				}
				// Done sends the typed name back to the portal, which hands it to the order service for that callback, then loads the callback as Finish does.
				if (Query(c, "text") != null)
				{
					PortalTexts[callback] = Query(c, "text");
					return Results.Redirect(callback);
				}
				var name = Query(c, "name") ?? "your item";
				var price = Query(c, "price");
				return Page(c, "Personalise " + name, (price == null ? "" : $"<p>{Html(Catalogue.Currency.Symbol + price)}</p>") + $"<form method=\"get\"><input type=\"hidden\" name=\"callback\" value=\"{Html(callback)}\"/><input name=\"text\" maxlength=\"20\"/><button type=\"submit\">Done</button></form><p><a id=\"done\" href=\"{Html(callback)}\">Finish</a></p>");
			});
			app.MapGet("/web/{page}", (HttpContext c, string page) => CmsHtml(c, "gb", "en-gb", Clean(page), null));
			app.MapGet("/cms/service/fragment/{brand}/{lang}/{**rest}", (HttpContext c, string brand, string lang, string rest) =>
			{
				var text = Uri.UnescapeDataString(rest ?? "");
				var at = text.IndexOf("pageId=", StringComparison.OrdinalIgnoreCase);
				var pageId = at < 0 ? "root" : text.Substring(at + 7).Split(';', ',', '&')[0];
				return CmsHtml(c, "gb", lang, pageId, c.Request.Cookies["MASId"]);
			});
		}

		private static IResult WebList(HttpContext c, string title, List<ProductDef> products)
		{
			var items = string.Join("", products.Select(p => $"<li><a href=\"{Root(c)}/web{ItemWebPath(p)}\"><img src=\"{Root(c)}/cdn/images/{p.Images.First()}\" alt=\"\"/>{Html(p.Name)} ({Html(p.Colour)}) {PriceText(p)}</a></li>"));
			return Page(c, title, products.Count == 0 ? "<p>No products found.</p>" : $"<p>{products.Count} products</p><ul>{items}</ul>");
		}

		private static string PageIdFrom(string pageId)
		{
			return (pageId ?? "root").Replace("--", "/").TrimEnd('/').Split('/').Last();
		}

		private static string BlockLink(HttpContext c, CmsBlockDef block)
		{
			var web = Root(c) + "/web/";
			switch (block.Kind)
			{
				case "category": return web + "shop/" + block.Target;
				case "keyword": return web + "search?w=" + Uri.EscapeDataString(block.Target) + "&af=";
				case "product": return FindProduct(block.Target) is { } p ? web + ItemWebPath(p).TrimStart('/') : web;
				case "storefront": return web + block.Target;
				case "account": return web + block.Target;
				default: return block.Target;
			}
		}

		private static string BlockApiUrl(HttpContext c, string cc, string lang, CmsBlockDef block)
		{
			var api = CatalogueRoot(c, cc, lang);
			switch (block.Kind)
			{
				case "category": return $"{api}/category/{block.Target}";
				case "keyword": return $"{api}/search?Keyword={Uri.EscapeDataString(block.Target)}&DirectPIDEnabled=true";
				case "product": return $"{api}/item/{block.Target}";
				default: return BlockLink(c, block);
			}
		}

		/// <summary>An HTML page of the CMS page's blocks; a signed-in customer's segment (the MASId cookie) adds a greeting, as the personalised home page does.</summary>
		private static IResult CmsHtml(HttpContext c, string cc, string lang, string pageId, string segment)
		{
			var page = CmsPages.Pages.FirstOrDefault(p => string.Equals(p.Id, pageId, StringComparison.OrdinalIgnoreCase));
			if (page == null)
			{
				return Results.NotFound();
			}
			var html = new StringBuilder();
			html.Append($"<!DOCTYPE html><html lang=\"{Html(lang)}\"><head><meta charset=\"utf-8\"><meta name=\"last-changed-timestamp\" content=\"{page.LastChanged}\"><title>{Html(page.Title)}</title></head><body>");
			var customer = string.IsNullOrEmpty(segment) ? null : Customers.Customers.FirstOrDefault(x => string.Equals(x.Segment, segment, StringComparison.OrdinalIgnoreCase));
			if (customer != null)
			{
				html.Append($"<p class=\"greeting\">Hello {Html(customer.FirstName)}, picked for you</p>");
			}
			html.Append($"<h1>{Html(page.Title)}</h1><ul>");
			foreach (var block in page.Blocks)
			{
				html.Append($"<li><a href=\"{Html(BlockLink(c, block))}\"><img src=\"{Root(c)}/cdn/images/{Html(block.Image)}\" alt=\"{Html(block.Title)}\"/>{Html(block.Title)}</a></li>");
			}
			html.Append("</ul></body></html>");
			return Results.Content(html.ToString(), "text/html", Encoding.UTF8);
		}

		/// <summary>The image-map storefront form of a CMS page (Homepage.Content.Storefront).</summary>
		private static object Storefront(HttpContext c, string cc, string lang, CmsPageDef page)
		{
			return new
			{
				Content = new
				{
					Storefront = new
					{
						Name = page.Title,
						Url = "/" + page.Id,
						StorefrontContent = page.Blocks.Select(block => new
						{
							Img = $"{Root(c)}/cdn/images/{block.Image}",
							ImgOrientation = "Landscape",
							ImageSizes = new[] { "640x320" },
							Map = new[] { new { Shape = "rect", Coords = "0,0,640,320", Alt = block.Title, ApiUrl = BlockApiUrl(c, cc, lang, block) } }
						}).ToList()
					}
				}
			};
		}

		private static IResult DepartmentLanding(HttpContext c, string cc, string lang, string dept)
		{
			var d = Catalogue.Departments.FirstOrDefault(x => x.Key == dept);
			if (d == null)
			{
				return Results.NotFound();
			}
			var pageId = CmsPages.DepartmentStorefronts.GetValueOrDefault(d.Key);
			var page = pageId != null ? CmsPages.Pages.First(p => p.Id == pageId) : new CmsPageDef
			{
				Id = d.Key,
				Title = d.Name,
				Blocks = d.Categories.Select(k => new CmsBlockDef { Title = k.Name, Kind = "category", Target = k.Key, Image = "landing-" + k.Key + ".png" }).ToList()
			};
			return Json(Storefront(c, cc, lang, page));
		}

		/// <summary>Configurator content for a linked (sofa) item: the selected size and the other sizes with their dimensions, prices, stock and delivery time (which the app words itself).</summary>
		private static IResult SofaContent(HttpContext c, string cc, string lang, string url)
		{
			var code = (url ?? "").Split('#', '?')[0].TrimEnd('/').Split('/').LastOrDefault();
			var p = code == null ? null : FindProduct(code);
			if (p == null || !Catalogue.Departments.SelectMany(d => d.Categories).Any(k => k.Key == p.Category && k.Configurable))
			{
				return Results.NotFound();
			}
			var option = p.Options.First();
			object Item(OptionDef o, int i) => new
			{
				SizeId = i + 1,
				Selected = o == option,
				Title = o.Name,
				Sequence = i + 1,
				Price = o.Price ?? p.Price,
				Height = o.Height,
				Width = o.Width,
				Depth = o.Depth,
				DeliveryWeeks = o.Stock > 0 ? 2 : 8,
				DeliveryDesc = o.Stock > 0 ? "2 weeks" : "8 weeks",
				Url = ItemWebPath(p),
				ImageFileName = p.Images.First()
			};
			object Imagery(string key, string f, int i) => new { Key = key, Sequence = (i + 1).ToString(), ImageFilename = f, ImageUrl = $"{Root(c)}/cdn/images/{f}", Image = $"{Root(c)}/cdn/images/{f}", ImageThumb = $"{Root(c)}/cdn/images/{f}?w=32&h=32", ImageZoom = $"{Root(c)}/cdn/images/{f}?w=256&h=256" };
			return Json(new
			{
				Currency = Catalogue.Currency,
				SofaData = new
				{
					StyleTitle = p.Name,
					CurrentUrl = ItemWebPath(p),
					Currency = Catalogue.Currency,
					SelectedItem = new
					{
						ItemNumber = p.ItemNumber,
						OptionCode = option.OptionNumber,
						Style = p.Name,
						Size = option.Name,
						Colour = p.Colour,
						Title = p.Name,
						PageTitle = p.Name,
						Description = p.Description,
						Price = option.Price ?? p.Price,
						Height = option.Height,
						Width = option.Width,
						Depth = option.Depth,
						DeliveryWeeks = option.Stock > 0 ? 2 : 8,
						DeliveryDesc = option.Stock > 0 ? "2 weeks" : "8 weeks",
						CurrentUrl = ItemWebPath(p)
					},
					SizeMatches = p.Options.Select(Item).ToList(),
					StyleMatches = Catalogue.Products.Where(x => x.Category == p.Category).Select(x => new { Title = x.Name, Price = x.Price, Url = ItemWebPath(x), ImageFileName = x.Images.First(), Selected = x == p }).ToList(),
					ItemImagery = new[] { Imagery("SideTabSwatchImage", p.Images.First(), 0) },
					PrimaryImagery = p.Images.Select((f, i) => Imagery("PrimaryImage", f, i)).ToList(),
					// The configurator's option panes (CellType 0: dimensions) and its further-information pages.
					Options = new[] { new { DisplayTitle = "Size", CellType = 0, CurrentSelection = option.Name, OptionSections = new[] { new { Title = "Size", Source = "SizeMatches", Items = p.Options.Select(Item).ToList() } } } },
					ContentPages = new[]
					{
						new { PageTitle = "Description", PageImage = $"{Root(c)}/cdn/images/{p.Images.First()}", PageSections = new[] { new { PageSectionTitle = p.Name, PageSectionText = p.Description }, new { PageSectionTitle = "Composition", PageSectionText = p.Composition } } },
						new { PageTitle = "Delivery", PageImage = (string)null, PageSections = p.Options.Select(o => new { PageSectionTitle = o.Name, PageSectionText = o.Stock > 0 ? "Delivered in 2 weeks" : "Made to order, 8 weeks" }).ToArray() }
					}
				}
			});
		}
	}
}
