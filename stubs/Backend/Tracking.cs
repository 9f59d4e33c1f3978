// Stand-in for the retailer's tracking service (/tracking/v2/{cc}/{lang}/): application cookies, favourites lists, saved-for-later items and back-in-stock notifications.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
	public sealed partial class ListState
	{
		public int ListId;
		public string ListName;
		public int TypeId;
		public bool DefaultList;
		public DateTime Updated = DateTime.UtcNow;
		public List<(string Item, string Option, DateTime Added)> Items = new List<(string, string, DateTime)>();
	}

	public sealed partial class SavedState
	{
		public int ItemId;
		public JsonObject Entry;
	}

	public sealed partial class NotificationState
	{
		public string ItemNumber;
		public string OptionNumber;
		public string Email;
	}

	public static partial class Program
	{
		private const int MaximumListItems = 50;
		private static int listCounter = 1000;
		private static int savedCounter = 1;
		private static readonly Dictionary<string, List<ListState>> Lists = new Dictionary<string, List<ListState>>();
		private static readonly Dictionary<string, List<SavedState>> Saved = new Dictionary<string, List<SavedState>>();
		private static readonly List<NotificationState> Notifications = new List<NotificationState>();

		private static VisitorState FindVisitor(string vid)
		{
			lock (Gate)
			{
				return Visitors.GetValueOrDefault(Clean(vid));
			}
		}

		private static VisitorState FindVisitorByRp(string rpid)
		{
			lock (Gate)
			{
				return Visitors.Values.FirstOrDefault(v => v.RPId == Clean(rpid));
			}
		}

		private static void MapTracking(WebApplication app)
		{
			const string b = "/tracking/v2/{cc}/{lang}/";
			app.MapGet(b + "{vid}/{sid}/getApplicationCookies", (string vid, string sid) => WithSession(vid, sid, s => Json(new
			{
				FirstName = s.Visitor.Customer?.FirstName,
				ManualAudienceSegment = s.Visitor.Customer?.Segment,
				PreviousShoppingBagId = s.RebuildShoppingBag ? s.PreviousShoppingBagId : null,
				RebuildShoppingBag = s.RebuildShoppingBag,
				RPId = s.Visitor.RPId,
				// The card holder's flag: the signed-in customer has an account card.
				NPUI = s.Visitor.Customer?.BrariTra != null
			})));
			app.MapPut(b + "{vid}/{sid}/resetRebuildFlag", (string vid, string sid) => WithSession(vid, sid, s =>
			{
				lock (Gate)
				{
					s.RebuildShoppingBag = false;
					s.PreviousShoppingBagId = null;
				}
				return Json("Success");
			}));
			app.MapPost(b + "{vid}/{sid}/addNotification", async (HttpContext c, string vid, string sid) =>
			{
				var n = await ReadBody(c);
				return WithSession(vid, sid, s => AddNotification(s, n));
			});
			app.MapGet(b + "{vid}/{sid}/notificationdetails", (string vid, string sid) => WithSession(vid, sid, s => s.Visitor.NotificationEmail == null ? Results.NotFound() : Json(s.Visitor.NotificationEmail)));
			app.MapGet(b + "{rpid}/getSavedItems", (string rpid) => FindVisitorByRp(rpid) is { } v ? Json(SavedItems(v)) : Results.NotFound());
			app.MapPost(b + "{rpid}/upsertItemEntry", async (HttpContext c, string rpid) =>
			{
				var n = await ReadBody(c) as JsonObject;
				var v = FindVisitorByRp(rpid);
				if (v == null || n == null || FindProduct((string)n["ItemNumber"] ?? "") == null)
				{
					return v == null ? Results.NotFound() : Results.BadRequest();
				}
				lock (Gate)
				{
					var list = SavedList(v);
					var itemId = (int?)n["ItemId"] ?? 0;
					var existing = list.FirstOrDefault(x => (itemId != 0 && x.ItemId == itemId) || ((string)x.Entry["ItemNumber"] == (string)n["ItemNumber"] && (string)x.Entry["OptionCode"] == (string)n["OptionCode"]));
					if (existing == null)
					{
						existing = new SavedState { ItemId = savedCounter++ };
						list.Add(existing);
						n["DateAdded"] = DateTime.UtcNow;
					}
					n["ItemId"] = existing.ItemId;
					n["DateUpdated"] = DateTime.UtcNow;
					existing.Entry = n;
					return Json(existing.ItemId.ToString());
				}
			});
			app.MapPut(b + "{rpid}/removeItemEntry", async (HttpContext c, string rpid) =>
			{
				var ids = (await ReadBody(c) as JsonArray)?.Select(x => (int)x).ToList();
				var v = FindVisitorByRp(rpid);
				if (v == null || ids == null)
				{
					return v == null ? Results.NotFound() : Results.BadRequest();
				}
				lock (Gate)
				{
					return Json(SavedList(v).RemoveAll(x => ids.Contains(x.ItemId)).ToString());
				}
			});
			app.MapGet(b + "customer/lists/{vid}", (HttpContext c, string vid) => FindVisitor(vid) is { } v ? Json(ListResult(c, v, ParseInt(Query(c, "listtype"), 1))) : Results.NotFound());
			app.MapGet(b + "customer/lists/metadata/lists/{vid}", (string vid) =>
			{
				var v = FindVisitor(vid);
				if (v == null)
				{
					return Results.NotFound();
				}
				lock (Gate)
				{
					return Json(VisitorLists(v, 1).Select(l => ListMeta(v, l)).ToList());
				}
			});
			app.MapPost(b + "customer/lists/{type}/{listId}/itemMin/{vid}", async (HttpContext c, int type, int listId, string vid) =>
			{
				var n = await ReadBody(c);
				var v = FindVisitor(vid);
				if (v == null)
				{
					return Results.NotFound();
				}
				var p = FindProduct((string)n?["ItemNumber"] ?? "");
				var option = (string)n?["OptionCode"] ?? "-1";
				lock (Gate)
				{
					var list = VisitorLists(v, type).FirstOrDefault(l => l.ListId == listId);
					var ok = list != null && p != null && (option == "-1" || p.Options.Any(o => o.OptionNumber == option)) && list.Items.Count < MaximumListItems;
					if (ok && !list.Items.Any(i => i.Item == p.ItemNumber && i.Option == option))
					{
						list.Items.Insert(0, (p.ItemNumber, option, DateTime.UtcNow));
						list.Updated = DateTime.UtcNow;
					}
					return Json(new { ItemNumber = p?.Dashed ?? (string)n?["ItemNumber"], OptionNumber = option, IsSuccessful = ok });
				}
			});
			app.MapDelete(b + "customer/lists/{type}/{listId}/itemMin/{vid}/{item}/{option}", (int type, int listId, string vid, string item, string option) =>
			{
				var v = FindVisitor(vid);
				if (v == null)
				{
					return Results.NotFound();
				}
				var number = Clean(item).Replace("-", "");
				option = Clean(option);
				lock (Gate)
				{
					var list = VisitorLists(v, type).FirstOrDefault(l => l.ListId == listId);
					var removed = list != null && list.Items.RemoveAll(i => i.Item == number && i.Option == option) > 0;
					if (removed)
					{
						list.Updated = DateTime.UtcNow;
					}
					return Json(new { ItemNumber = item, OptionNumber = option, IsSuccessful = removed });
				}
			});
			app.MapDelete(b + "customer/lists/{type}/{listId}/purge/{vid}", (HttpContext c, int type, int listId, string vid) =>
			{
				var v = FindVisitor(vid);
				if (v == null)
				{
					return Results.NotFound();
				}
				lock (Gate)
				{
					var list = VisitorLists(v, type).FirstOrDefault(l => l.ListId == listId);
					if (list == null)
					{
						return Results.NotFound();
					}
					list.Items.Clear();
					list.Updated = DateTime.UtcNow;
				}
				return Json(ListResult(c, v, type));
			});
		}

		private static List<SavedState> SavedList(VisitorState v)
		{
			if (!Saved.TryGetValue(v.RPId, out var list))
			{
				Saved[v.RPId] = list = new List<SavedState>();
			}
			return list;
		}

		private static List<JsonObject> SavedItems(VisitorState v)
		{
			lock (Gate)
			{
				return SavedList(v).Select(x =>
				{
					var entry = (JsonObject)x.Entry.DeepClone();
					var p = FindProduct((string)entry["ItemNumber"] ?? "");
					var o = p?.Options.FirstOrDefault(y => y.OptionNumber == (string)entry["OptionCode"]);
					if (p != null)
					{
						var price = o?.Price ?? p.Price;
						entry["ItemDescription"] ??= p.Name;
						entry["ImageUrl"] ??= p.Images.First();
						entry["Price"] = price.ToString("0.00");
						entry["FormattedPrice"] = Money(Catalogue.Currency.Symbol, price);
						entry["SizeDescription"] = o?.Name;
						entry["ItemCategory"] = p.Category;
						entry["Chain"] ??= "A";
					}
					return entry;
				}).ToList();
			}
		}

		/// <summary>The visitor's lists of one type; the first call makes the default list.</summary>
		private static List<ListState> VisitorLists(VisitorState v, int type)
		{
			if (!Lists.TryGetValue(v.Id, out var all))
			{
				Lists[v.Id] = all = new List<ListState>();
			}
			if (!all.Any(l => l.TypeId == type))
			{
				all.Add(new ListState { ListId = ++listCounter, ListName = type == 1 ? "Favourites" : "List " + type, TypeId = type, DefaultList = true });
			}
			return all.Where(l => l.TypeId == type).ToList();
		}

		private static object ListMeta(VisitorState v, ListState l)
		{
			return new { ListId = l.ListId, ListName = l.ListName, TypeId = l.TypeId, DefaultList = l.DefaultList, IsAuthenticated = v.Customer != null, DateUpdated = l.Updated.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") };
		}

		private static object ListResult(HttpContext c, VisitorState v, int type)
		{
			lock (Gate)
			{
				var lists = VisitorLists(v, type);
				var symbol = Catalogue.Currency.Symbol;
				return new
				{
					MaximumLimit = MaximumListItems,
					ShoppingLists = lists.Select(l => ListMeta(v, l)).ToList(),
					ShoppingListItems = lists.SelectMany(l => l.Items.Select(i => (l, i))).Select(x =>
					{
						var p = FindProduct(x.i.Item);
						var o = p.Options.FirstOrDefault(y => y.OptionNumber == x.i.Option);
						var price = o?.Price ?? p.Price;
						return new
						{
							ListId = x.l.ListId,
							ItemNumber = p.ItemNumber,
							OptionCode = x.i.Option,
							SizeDescription = o?.Name,
							ItemDescription = p.Name,
							ImageUrl = $"{Root(c)}/cdn/images/{p.Images.First()}",
							Price = price,
							MinPrice = p.MinPrice,
							MaxPrice = p.MaxPrice,
							IsTradeable = o == null ? p.Options.Any(y => y.Stock > 0) : o.Stock > 0,
							FormattedPrice = o == null ? PriceText(p) : Money(symbol, price)
						};
					}).ToList()
				};
			}
		}

		/// <summary>Registers a back-in-stock email for a sold-out option; an in-stock option, an unknown item or a bad address is refused.</summary>
		private static IResult AddNotification(SessionState s, JsonNode n)
		{
			var p = FindProduct((string)n?["ItemNumber"] ?? "");
			var o = p?.Options.FirstOrDefault(x => x.OptionNumber == (string)n?["OptionNumber"]);
			var email = ((string)n?["EmailAddress"] ?? "").Trim();
			if (o == null || o.Stock > 0 || !System.Text.RegularExpressions.Regex.IsMatch(email, "^[^@\\s]+@[^@\\s]+\\.[^@\\s]+$"))
			{
				return Results.BadRequest();
			}
			lock (Gate)
			{
				Notifications.RemoveAll(x => x.ItemNumber == p.ItemNumber && x.OptionNumber == o.OptionNumber && x.Email == email);
				Notifications.Add(new NotificationState { ItemNumber = p.ItemNumber, OptionNumber = o.OptionNumber, Email = email });
				if ((bool?)n["RememberEmail"] == true)
				{
					s.Visitor.NotificationEmail = email;
				}
			}
			return Json($"We will email {email} when {p.Name} in size {o.Name} is back in stock.");
		}
	}
}
