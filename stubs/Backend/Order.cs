// Stand-in for the retailer's order service (/Order/v2/{cc}/{lang}/: session, bag, checkout and account hand-over) and the web site's checkout and account pages (at the root of the site address, Site.cs) the app's WebView opens.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
	public sealed partial class CustomerData
	{
		public List<CustomerDef> Customers { get; set; }
	}

	public sealed partial class CustomerDef
	{
		public string Email { get; set; }
		public string Password { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Segment { get; set; }
		public BrariTraDef BrariTra { get; set; }
		public List<OrderRecord> Orders = new List<OrderRecord>();
	}

	public sealed partial class BrariTraDef
	{
		public string AccountNumber { get; set; }
		public string CardNumber { get; set; }
		public decimal AvailableCredit { get; set; }
		public string StartDate { get; set; }
		public string ExpiryDate { get; set; }
		public int IssueNumber { get; set; }
		public bool CreditEnabled { get; set; }
	}

	public sealed partial class VisitorState
	{
		public string Id;
		public string RPId;
		public CustomerDef Customer;
		public string LastSessionId;
		public string NotificationEmail;
		public List<SessionState> Sessions = new List<SessionState>();
		public List<OrderRecord> DeviceOrders = new List<OrderRecord>();
		// An order placed signed in is the customer's, on any device he signs in on; one placed signed out stays with the device.
		public List<OrderRecord> Orders => Customer == null ? DeviceOrders : DeviceOrders.Concat(Customer.Orders).ToList();
	}

	public sealed partial class SessionState
	{
		public string Id;
		public VisitorState Visitor;
		public List<BagLine> Bag = new List<BagLine>();
		public int NextLineId = 1;
		public bool RebuildShoppingBag;
		public string PreviousShoppingBagId;
		public bool LastUpdateFailed;
	}

	public sealed partial class BagLine
	{
		public int ItemID;
		public string ItemNumber;
		public string OptionNo;
		public int Quantity;
		public string OriginUrl;
		public string LinkedItemNo;
		public string LinkedOptionNo;
		public string CustomDescription;
		public double? CustomPrice;
		public string CustomImage;
		public string PrintJobRef;
		public JsonNode CustomFields;
	}

	public sealed partial class OrderRecord
	{
		public string Number;
		public DateTime Placed;
		public double Total;
		public List<string> Lines;
	}

	public sealed partial class Transfer
	{
		public SessionState Session;
		public string Kind;
		public string HomeUrl;
		public string ContinueShoppingUrl;
		public string ShoppingBagUrl;
	}

	public static partial class Program
	{
		public static readonly CustomerData Customers = Load<CustomerData>("customers.json");
		public static readonly Dictionary<string, VisitorState> Visitors = new Dictionary<string, VisitorState>();
		public static readonly Dictionary<string, SessionState> Sessions = new Dictionary<string, SessionState>();
		public static readonly Dictionary<string, Transfer> Transfers = new Dictionary<string, Transfer>();
		private static int orderCounter = 500000;

		// The app's own return links (TelmeZo.Models.IntentUrls for the phone).
		private const string AppScheme = "valbelia://phone/";

		private static void MapOrder(WebApplication app)
		{
			const string b = "/order/v2/{cc}/{lang}/";
			app.MapPut(b, (HttpContext c) => PutSession(null));
			app.MapPut(b + "{vid}", (HttpContext c, string vid) => PutSession(Clean(vid)));
			app.MapGet(b + "{vid}/{sid}/bag", (HttpContext c, string vid, string sid) => WithSession(vid, sid, s => BagResult(c, s)));
			app.MapPost(b + "{vid}/{sid}/bag", async (HttpContext c, string vid, string sid) =>
			{
				var body = await ReadBody(c);
				return WithSession(vid, sid, s => AddLines(c, s, (body as JsonArray)?.Select(n => (Item: (string)n["ItemNumber"], Option: (string)n["OptionNumber"], Qty: (int?)n["Quantity"] ?? 1, Origin: (string)n["OriginUrl"], LinkedItem: (string)n["LinkedItemNo"], LinkedOption: (string)n["LinkedOptionNo"])).ToList()));
			});
			app.MapPost(b + "{vid}/{sid}/linkTobag", async (HttpContext c, string vid, string sid) =>
			{
				var n = await ReadBody(c);
				return WithSession(vid, sid, s => AddLines(c, s, n == null ? null : new List<(string, string, int, string, string, string)> { ((string)n["ItemNumber"], (string)n["OptionCode"], 1, (string)n["ItemUrl"], (string)n["LinkedItemNo"], (string)n["LinkedOptionNo"]) }));
			});
			app.MapPost(b + "{vid}/{sid}/bagp/{line}", async (HttpContext c, string vid, string sid, int line) =>
			{
				var n = await ReadBody(c);
				return WithSession(vid, sid, s => UpdateLine(c, s, line, (string)n?["OptionNumber"], (int?)n?["Quantity"]));
			});
			app.MapDelete(b + "{vid}/{sid}/bag/{line}", (HttpContext c, string vid, string sid, int line) => WithSession(vid, sid, s =>
			{
				lock (Gate)
				{
					if (s.Bag.RemoveAll(l => l.ItemID == line) == 0)
					{
						return Results.NotFound();
					}
				}
				return BagResult(c, s);
			}));
			app.MapPut(b + "{vid}/{sid}/MergeShoppingBag", (HttpContext c, string vid, string sid) => WithSession(vid, sid, s => MergeBag(c, s, Query(c, "sourcewelvalinsessionid"))));
			app.MapPost(b + "{vid}/{sid}/AddCustomItem", async (HttpContext c, string vid, string sid) =>
			{
				var n = await ReadBody(c);
				return WithSession(vid, sid, s => AddCustomItem(c, s, n));
			});
			app.MapPost(b + "{vid}/{sid}/checkout/app", async (HttpContext c, string vid, string sid) =>
			{
				var n = await ReadBody(c);
				return WithSession(vid, sid, s => HandOver(c, s, "checkout", n));
			});
			app.MapPost(b + "{vid}/{sid}/account/app", async (HttpContext c, string vid, string sid) =>
			{
				var n = await ReadBody(c);
				return WithSession(vid, sid, s => HandOver(c, s, "account", n));
			});
			app.MapGet(b + "{vid}/{sid}/brariTraDetails", (HttpContext c, string vid, string sid) => WithSession(vid, sid, s =>
			{
				var card = s.Visitor.Customer?.BrariTra;
				if (card == null)
				{
					return Results.NotFound();
				}
				return Json(new
				{
					QRString = $"{card.AccountNumber}|{card.IssueNumber}|{card.ExpiryDate}",
					AvailableCredit = card.AvailableCredit,
					FullName = $"{s.Visitor.Customer.FirstName} {s.Visitor.Customer.LastName}".ToUpperInvariant(),
					StartDate = card.StartDate,
					ExpiryDate = card.ExpiryDate,
					AccountNumber = card.AccountNumber,
					AccountCreditEnabled = card.CreditEnabled,
					IssueNumber = card.IssueNumber,
					IsDirectoryCard = true,
					CardNumber = card.CardNumber
				});
			}));
			MapWeb(app);
		}

		public static async Task<JsonNode> ReadBody(HttpContext c)
		{
			try
			{
				return await JsonNode.ParseAsync(c.Request.Body);
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static SessionState FindSession(string vid, string sid)
		{
			lock (Gate)
			{
				return Sessions.TryGetValue(Clean(sid), out var s) && s.Visitor.Id == Clean(vid) ? s : null;
			}
		}

		public static IResult WithSession(string vid, string sid, Func<SessionState, IResult> action)
		{
			var s = FindSession(vid, sid);
			return s == null ? Results.NotFound() : action(s);
		}

		/// <summary>PUT {visitorId}: a new session for a known visitor (flagging the old bag for a rebuild), or a new visitor.</summary>
		private static IResult PutSession(string vid)
		{
			lock (Gate)
			{
				if (string.IsNullOrEmpty(vid) || !Visitors.TryGetValue(vid, out var visitor))
				{
					visitor = new VisitorState { Id = NewId() };
					visitor.RPId = "rp" + visitor.Id.Substring(0, 10);
					Visitors[visitor.Id] = visitor;
				}
				var session = new SessionState { Id = NewId(), Visitor = visitor };
				var previous = visitor.LastSessionId == null ? null : Sessions.GetValueOrDefault(visitor.LastSessionId);
				if (previous != null && previous.Bag.Count > 0)
				{
					session.RebuildShoppingBag = true;
					session.PreviousShoppingBagId = previous.Id;
				}
				Sessions[session.Id] = session;
				visitor.Sessions.Add(session);
				visitor.LastSessionId = session.Id;
				return Json(new { VisitorId = visitor.Id, SessionId = session.Id });
			}
		}

		private static double LinePrice(BagLine line, out ProductDef product, out OptionDef option)
		{
			product = FindProduct(line.ItemNumber);
			option = product?.Options.FirstOrDefault(o => o.OptionNumber == line.OptionNo);
			return line.CustomPrice ?? option?.Price ?? product?.Price ?? 0;
		}

		/// <summary>The bag with its totals: goods, multi-buy savings (data Promotions), delivery (free over the threshold) and the final value.</summary>
		public static object Bag(HttpContext c, SessionState s)
		{
			lock (Gate)
			{
				var symbol = Catalogue.Currency.Symbol;
				var items = new List<object>();
				double goods = 0;
				foreach (var line in s.Bag)
				{
					var price = LinePrice(line, out var p, out var o);
					goods += price * line.Quantity;
					items.Add(new
					{
						ItemID = line.ItemID,
						ItemNumber = line.ItemNumber,
						OptionNo = line.OptionNo,
						Description = line.CustomDescription ?? p?.Name,
						AlternativeDescription = p == null ? null : $"{p.Colour} {p.Name}",
						SizeDescription = o?.Name,
						Price = price.ToString("0.00"),
						Quantity = line.Quantity,
						// The most this line may hold: the option's stock, within the bag's unit limit.
						MaxQuantity = o == null ? line.Quantity : Math.Max(line.Quantity, Math.Min(o.Stock, Catalogue.Delivery.MaxUnits - s.Bag.Sum(x => x.Quantity) + line.Quantity)),
						LineValue = (price * line.Quantity).ToString("0.00"),
						Image = line.CustomImage ?? (p == null ? null : $"{Root(c)}/cdn/images/{p.Images.First()}"),
						ItemCategory = p?.Category ?? "personalised",
						StockStatus = o == null ? "InStock" : StockStatus(o.Stock - line.Quantity + 1),
						StockMessage = o == null ? "" : o.Stock < line.Quantity ? $"Only {o.Stock} available" : StockText(o.Stock),
						CanSaveForLater = line.CustomFields == null,
						IsDiscount = p?.Discounted ?? false,
						IsSalePrice = p?.Sale ?? false,
						LinkedItems = line.LinkedItemNo == null ? new object[0] : new object[] { new { ItemNumber = line.LinkedItemNo, OptionNo = line.LinkedOptionNo } },
						PremiumSiteIndicator = "",
						Url = p == null ? line.OriginUrl : ItemWebPath(p),
						Chain = "A",
						CustomItemFields = line.CustomFields?.DeepClone(),
						PersonalisationFields = line.PrintJobRef == null ? null : new[] { new { Field = "PrintJobRef", Value = line.PrintJobRef } }
					});
				}
				double discount = 0;
				var promotionTypes = new List<string>();
				var descriptions = new List<string>();
				foreach (var promo in Catalogue.Promotions)
				{
					var units = s.Bag.Where(l => promo.Items.Contains(l.ItemNumber)).SelectMany(l => Enumerable.Repeat(LinePrice(l, out _, out _), l.Quantity)).OrderByDescending(x => x).ToList();
					var groups = units.Count / promo.Quantity;
					if (groups > 0)
					{
						var saving = units.Take(groups * promo.Quantity).Sum() - groups * promo.Price;
						if (saving > 0)
						{
							discount += saving;
							promotionTypes.Add(promo.Id);
							descriptions.Add(promo.Description);
						}
					}
				}
				var afterDiscount = goods - discount;
				var delivery = s.Bag.Count == 0 || afterDiscount >= Catalogue.Delivery.FreeOver ? 0 : Catalogue.Delivery.Charge;
				var units2 = s.Bag.Sum(l => l.Quantity);
				return new
				{
					Items = items,
					ItemCount = units2,
					OrderGoodsValue = Math.Round(goods, 2),
					MultiBuyDiscount = Math.Round(discount, 2),
					MultiBuyDescription = string.Join(", ", descriptions),
					MultiBuyDiscountedPromotionTypes = promotionTypes,
					DeliveryCharge = delivery,
					FinalOrderValue = Math.Round(afterDiscount + delivery, 2),
					Currency = Catalogue.Currency.Code,
					IsShoppingBagFull = units2 >= Catalogue.Delivery.MaxUnits,
					BagUpdateFailed = s.LastUpdateFailed
				};
			}
		}

		private static IResult BagResult(HttpContext c, SessionState s)
		{
			return Json(new { Bag = Bag(c, s) });
		}

		/// <summary>Adds lines, merging with an existing line for the same item and option; an unknown item or option, or too little stock, fails the update.</summary>
		private static IResult AddLines(HttpContext c, SessionState s, List<(string Item, string Option, int Qty, string Origin, string LinkedItem, string LinkedOption)> lines)
		{
			if (lines == null || lines.Count == 0)
			{
				return Results.BadRequest();
			}
			lock (Gate)
			{
				s.LastUpdateFailed = false;
				foreach (var l in lines)
				{
					var p = FindProduct(l.Item ?? "");
					var o = p?.Options.FirstOrDefault(x => x.OptionNumber == l.Option);
					var existing = s.Bag.FirstOrDefault(x => x.ItemNumber == p?.ItemNumber && x.OptionNo == l.Option && x.CustomFields == null);
					var wanted = (existing?.Quantity ?? 0) + Math.Max(1, l.Qty);
					if (o == null || o.Stock < wanted || s.Bag.Sum(x => x.Quantity) + l.Qty > Catalogue.Delivery.MaxUnits)
					{
						s.LastUpdateFailed = true;
						continue;
					}
					if (existing != null)
					{
						existing.Quantity = wanted;
					}
					else
					{
						s.Bag.Add(new BagLine { ItemID = s.NextLineId++, ItemNumber = p.ItemNumber, OptionNo = o.OptionNumber, Quantity = Math.Max(1, l.Qty), OriginUrl = l.Origin, LinkedItemNo = l.LinkedItem, LinkedOptionNo = l.LinkedOption });
					}
				}
			}
			return BagResult(c, s);
		}

		private static IResult UpdateLine(HttpContext c, SessionState s, int lineId, string option, int? quantity)
		{
			lock (Gate)
			{
				var line = s.Bag.FirstOrDefault(l => l.ItemID == lineId);
				if (line == null)
				{
					return Results.NotFound();
				}
				s.LastUpdateFailed = false;
				var p = FindProduct(line.ItemNumber);
				var newOption = option ?? line.OptionNo;
				var newQuantity = quantity ?? line.Quantity;
				var o = p?.Options.FirstOrDefault(x => x.OptionNumber == newOption);
				if (newQuantity <= 0)
				{
					s.Bag.Remove(line);
				}
				else if (p != null && (o == null || o.Stock < newQuantity))
				{
					s.LastUpdateFailed = true;
				}
				else
				{
					line.OptionNo = newOption;
					line.Quantity = newQuantity;
				}
			}
			return BagResult(c, s);
		}

		private static IResult MergeBag(HttpContext c, SessionState s, string sourceId)
		{
			lock (Gate)
			{
				if (sourceId == null || !Sessions.TryGetValue(sourceId, out var source) || source.Visitor != s.Visitor)
				{
					return Results.NotFound();
				}
				if (source != s)
				{
					foreach (var line in source.Bag)
					{
						var same = s.Bag.FirstOrDefault(l => l.ItemNumber == line.ItemNumber && l.OptionNo == line.OptionNo && l.CustomFields == null && line.CustomFields == null);
						if (same != null)
						{
							same.Quantity += line.Quantity;
						}
						else
						{
							line.ItemID = s.NextLineId++;
							s.Bag.Add(line);
						}
					}
					source.Bag.Clear();
				}
				s.RebuildShoppingBag = false;
			}
			return BagResult(c, s);
		}

		/// <summary>A personalised item from the portal callback (CustomItemModel); answered with the bag itself, as the app reads it unwrapped.</summary>
		private static IResult AddCustomItem(HttpContext c, SessionState s, JsonNode n)
		{
			var p = FindProduct((string)n?["ItemId"] ?? "");
			if (p == null)
			{
				return Results.BadRequest();
			}
			lock (Gate)
			{
				s.Bag.Add(new BagLine
				{
					ItemID = s.NextLineId++,
					ItemNumber = p.ItemNumber,
					OptionNo = (string)n["Option"] ?? p.Options.First().OptionNumber,
					Quantity = Math.Max(1, (int?)n["Qty"] ?? 1),
					CustomDescription = $"{p.Name} ({(string)n["ItemType"] ?? "personalised"})",
					CustomPrice = (double?)n["Price"],
					CustomImage = (string)n["ImageUrl"],
					PrintJobRef = (string)n["PrintJobRef"],
					CustomFields = n["Summary"]?.DeepClone() ?? new JsonArray()
				});
			}
			return Json(Bag(c, s));
		}

		/// <summary>checkout/app and account/app: 302 to the site's page that takes the session over.</summary>
		private static IResult HandOver(HttpContext c, SessionState s, string kind, JsonNode data)
		{
			var token = NewId();
			lock (Gate)
			{
				Transfers[token] = new Transfer
				{
					Session = s,
					Kind = kind,
					HomeUrl = (string)data?["HomeUrl"] ?? AppScheme + "home",
					ContinueShoppingUrl = (string)data?["ContinueShoppingUrl"] ?? AppScheme + "continueshopping",
					ShoppingBagUrl = (string)data?["ShoppingBagUrl"] ?? AppScheme + "shoppingbag"
				};
			}
			var target = kind == "checkout" ? "secure/checkout/delivery" : "secure/account/myaccount";
			return Results.Redirect($"{Site(c)}/{target}?t={token}", false, false);
		}

		private static Transfer FindTransfer(HttpContext c)
		{
			var token = string.IsNullOrEmpty(Query(c, "t")) ? c.Request.Cookies["t"] : Query(c, "t");
			lock (Gate)
			{
				return token != null && Transfers.TryGetValue(token, out var t) ? t : null;
			}
		}

		private static IResult Page(HttpContext c, string title, string body)
		{
			var t = Query(c, "t");
			if (t != null)
			{
				c.Response.Cookies.Append("t", t);
			}
			var html = $"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><meta name=\"viewport\" content=\"width=device-width\"><title>{Html(title)}</title></head><body><h1>{Html(title)}</h1>{body}</body></html>";
			return Results.Content(html, "text/html", Encoding.UTF8);
		}

		private static void MapWeb(WebApplication app)
		{
			app.MapGet("/secure/checkout/delivery", (HttpContext c) =>
			{
				var t = FindTransfer(c);
				if (t == null)
				{
					return Results.Unauthorized();
				}
				dynamic bag = Bag(c, t.Session);
				var symbol = Catalogue.Currency.Symbol;
				var body = new StringBuilder("<table>");
				foreach (dynamic item in bag.Items)
				{
					body.Append($"<tr><td>{Html(item.AlternativeDescription ?? item.Description)}</td><td>{Html(item.SizeDescription)}</td><td>{item.Quantity}</td><td>{symbol}{item.LineValue}</td></tr>");
				}
				body.Append("</table>");
				if (bag.MultiBuyDiscount > 0)
				{
					body.Append($"<p>{Html(bag.MultiBuyDescription)}: -{Money(symbol, bag.MultiBuyDiscount)}</p>");
				}
				body.Append($"<p>Delivery: {Money(symbol, bag.DeliveryCharge)}</p><p>Total: {Money(symbol, bag.FinalOrderValue)}</p>");
				var token = Query(c, "t");
				if (bag.ItemCount > 0)
				{
					body.Append($"<form method=\"post\" action=\"{Root(c)}/secure/checkout/complete?t={token}\"><button type=\"submit\" id=\"placeorder\">Place order</button></form>");
				}
				else
				{
					body.Append("<p>Your bag is empty.</p>");
				}
				body.Append($"<p><a id=\"bag\" href=\"{Html(t.ShoppingBagUrl)}\">Edit bag</a> <a id=\"continue\" href=\"{Html(t.ContinueShoppingUrl)}\">Continue shopping</a> <a id=\"home\" href=\"{Html(t.HomeUrl)}\">Home</a></p>");
				return Page(c, "Checkout", body.ToString());
			});
			app.MapPost("/secure/checkout/complete", (HttpContext c) =>
			{
				var t = FindTransfer(c);
				if (t == null)
				{
					return Results.Unauthorized();
				}
				dynamic bag = Bag(c, t.Session);
				string number;
				lock (Gate)
				{
					if (t.Session.Bag.Count == 0)
					{
						return Results.Redirect($"{Root(c)}/secure/checkout/delivery?t={Query(c, "t")}");
					}
					foreach (var line in t.Session.Bag)
					{
						LinePrice(line, out _, out var o);
						if (o != null)
						{
							o.Stock = Math.Max(0, o.Stock - line.Quantity);
						}
					}
					number = "A" + (++orderCounter);
					(t.Session.Visitor.Customer?.Orders ?? t.Session.Visitor.DeviceOrders).Add(new OrderRecord { Number = number, Placed = DateTime.UtcNow, Total = bag.FinalOrderValue, Lines = t.Session.Bag.Select(l => $"{l.Quantity} x {FindProduct(l.ItemNumber)?.Name ?? l.CustomDescription}").ToList() });
					t.Session.Bag.Clear();
				}
				var reference = t.Session.Visitor.Customer?.Email ?? t.Session.Visitor.Id;
				return Results.Redirect($"{Root(c)}/secure/checkout/complete?t={Query(c, "t")}&or={number}#a={Uri.EscapeDataString(reference)}&or={number}");
			});
			app.MapGet("/secure/checkout/complete", (HttpContext c) =>
			{
				var t = FindTransfer(c);
				var order = t?.Session.Visitor.Orders.FirstOrDefault(o => o.Number.Equals(Query(c, "or"), StringComparison.OrdinalIgnoreCase));
				if (order == null)
				{
					return Results.NotFound();
				}
				var body = $"<p id=\"order\">Order {order.Number} placed, total {Money(Catalogue.Currency.Symbol, order.Total)}.</p><ul>{string.Join("", order.Lines.Select(l => $"<li>{Html(l)}</li>"))}</ul>"
					+ (t.Session.Visitor.Customer == null ? $"<p><a id=\"register\" href=\"{Root(c)}/secure/account/register?t={Query(c, "t")}\">Create an account</a></p>" : "")
					+ $"<p><a id=\"continue\" href=\"{Html(t.ContinueShoppingUrl)}\">Continue shopping</a> <a id=\"home\" href=\"{Html(t.HomeUrl)}\">Home</a></p>";
				return Page(c, "Thank you", body);
			});
			app.MapGet("/secure/account/myaccount", (HttpContext c) =>
			{
				var t = FindTransfer(c);
				if (t == null)
				{
					return Results.Unauthorized();
				}
				var q = Query(c, "t");
				var customer = t.Session.Visitor.Customer;
				if (customer == null)
				{
					return Results.Redirect($"{Root(c)}/secure/account/login?t={q}");
				}
				if (!string.IsNullOrEmpty(q))
				{
					// A signed-in customer's hand-over: as after the login, the token rides in the page cookie and the account page has its plain address.
					c.Response.Cookies.Append("t", q);
					return Results.Redirect($"{Root(c)}/secure/account/myaccount");
				}
				var body = $"<p id=\"name\">{Html(customer.FirstName)} {Html(customer.LastName)} ({Html(customer.Email)})</p>"
					+ $"<p><a id=\"orders\" href=\"{Root(c)}/secure/account/myaccount/ordertracking?t={q}\">Order tracking ({t.Session.Visitor.Orders.Count})</a></p>"
					+ (customer.BrariTra != null ? $"<p><a id=\"card\" href=\"{Root(c)}/secure/account/myaccount/braritra/signin?t={q}\">Your account card</a></p>" : "")
					+ $"<p><a id=\"logout\" href=\"{Root(c)}/secure/account/logout?t={q}\">Sign out</a> <a id=\"home\" href=\"{Html(t.HomeUrl)}\">Home</a></p>";
				return Page(c, "My Account", body);
			});
			app.MapGet("/secure/account/login", (HttpContext c) => LoginPage(c, null));
			app.MapPost("/secure/account/login", async (HttpContext c) =>
			{
				var t = FindTransfer(c);
				if (t == null)
				{
					return Results.Unauthorized();
				}
				var form = await c.Request.ReadFormAsync();
				var customer = Customers.Customers.FirstOrDefault(x => string.Equals(x.Email, form["email"].ToString().Trim(), StringComparison.OrdinalIgnoreCase) && x.Password == form["password"].ToString());
				if (customer == null)
				{
					return LoginPage(c, "The email address or password is not correct.");
				}
				lock (Gate)
				{
					t.Session.Visitor.Customer = customer;
				}
				// The token rides in the page cookie from here, so the account page has its plain address.
				return Results.Redirect($"{Root(c)}/secure/account/myaccount");
			});
			app.MapGet("/secure/account/register", (HttpContext c) => FindTransfer(c) == null ? Results.Unauthorized() : Page(c, "Register",
				$"<form method=\"post\" action=\"{Root(c)}/secure/account/register?t={Query(c, "t")}\"><input name=\"firstname\"/><input name=\"lastname\"/><input id=\"Email\" name=\"email\"/><input id=\"Password\" name=\"password\" type=\"password\"/><button type=\"submit\">Register</button></form>"));
			app.MapPost("/secure/account/register", async (HttpContext c) =>
			{
				var t = FindTransfer(c);
				if (t == null)
				{
					return Results.Unauthorized();
				}
				var form = await c.Request.ReadFormAsync();
				var email = form["email"].ToString().Trim();
				lock (Gate)
				{
					if (email.Length == 0 || !email.Contains('@') || form["password"].ToString().Length < 6 || Customers.Customers.Any(x => string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase)))
					{
						return Page(c, "Register", "<p class=\"error\">Please check your details.</p>");
					}
					var customer = new CustomerDef { Email = email, Password = form["password"], FirstName = form["firstname"], LastName = form["lastname"], Segment = "new" };
					Customers.Customers.Add(customer);
					t.Session.Visitor.Customer = customer;
				}
				// The token rides in the page cookie from here, so the account page has its plain address.
				return Results.Redirect($"{Root(c)}/secure/account/myaccount");
			});
			app.MapGet("/secure/account/myaccount/ordertracking", (HttpContext c) =>
			{
				var t = FindTransfer(c);
				if (t?.Session.Visitor.Customer == null)
				{
					return t == null ? Results.Unauthorized() : Results.Redirect($"{Root(c)}/secure/account/login?t={Query(c, "t")}");
				}
				var orders = t.Session.Visitor.Orders;
				var body = orders.Count == 0 ? "<p>You have no orders.</p>" : "<ul>" + string.Join("", orders.Select(o => $"<li>{o.Number} {o.Placed:dd MMM yyyy} {Money(Catalogue.Currency.Symbol, o.Total)} - {(DateTime.UtcNow - o.Placed).TotalHours switch { < 1 => "Processing", < 24 => "Dispatched", _ => "Delivered" }}</li>")) + "</ul>";
				return Page(c, "Order Tracking", body + $"<p><a href=\"{Html(t.HomeUrl)}\">Home</a></p>");
			});
			app.MapGet("/secure/account/myaccount/braritra/signin", (HttpContext c) =>
			{
				var t = FindTransfer(c);
				var card = t?.Session.Visitor.Customer?.BrariTra;
				if (card == null)
				{
					return t == null ? Results.Unauthorized() : Results.Redirect($"{Root(c)}/secure/account/login?t={Query(c, "t")}");
				}
				return Page(c, "Account card", $"<p id=\"account\">{Html(card.AccountNumber)}</p><p id=\"credit\">{Money(Catalogue.Currency.Symbol, (double)card.AvailableCredit)} available</p><p><a href=\"{Root(c)}/secure/account/MyAccount/braritra/BrariTraHome\">Back to the app</a></p>");
			});
			app.MapGet("/secure/account/logout", (HttpContext c) =>
			{
				var t = FindTransfer(c);
				if (t == null)
				{
					return Results.Unauthorized();
				}
				lock (Gate)
				{
					t.Session.Visitor.Customer = null;
				}
				return Page(c, "Signed out", $"<p>You have signed out.</p><p><a id=\"home\" href=\"{Html(t.HomeUrl)}\">Home</a></p>");
			});
		}

		private static IResult LoginPage(HttpContext c, string error)
		{
			if (FindTransfer(c) == null)
			{
				return Results.Unauthorized();
			}
			var body = (error == null ? "" : $"<p class=\"error\">{Html(error)}</p>")
				+ $"<form name=\"userlogin\" method=\"post\" action=\"{Root(c)}/secure/account/login?t={Query(c, "t")}\"><input id=\"Email\" name=\"email\" type=\"email\"/><input id=\"Password\" name=\"password\" type=\"password\"/><button type=\"submit\">Sign in</button></form>"
				+ $"<p><a href=\"{Root(c)}/secure/account/register?t={Query(c, "t")}\">Register</a></p>";
			return Page(c, "Sign In", body);
		}
	}
}
