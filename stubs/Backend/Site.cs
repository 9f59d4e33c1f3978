// Stand-in for the retailer's web site address (the account, checkout and card pages the order service hands a session over to) and for the order service's personalised-item callback.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;

namespace Backend
{
	public static partial class Program
	{
		/// <summary>The site's address from the --site setting (e.g. http://127.0.0.5), or null.</summary>
		public static string SiteUrl;

		/// <summary>The text the personalisation portal took, by the callback address it then loads.</summary>
		private static readonly ConcurrentDictionary<string, string> PortalTexts = new ConcurrentDictionary<string, string>();

		/// <summary>Where the site's pages are: the --site address, else the host the app reached this server by.</summary>
		public static string Site(HttpContext context)
		{
			return SiteUrl ?? $"{context.Request.Scheme}://{context.Request.Host}";
		}

		private static void MapSite(WebApplication app)
		{
			// The personalisation portal's finish loads the callback the app gave it: the named item, personalised with the text the portal took for it, goes in the bag, and the session comes back as JSON.
			app.MapGet("/order/v2/{cc}/{lang}/{vid}/{sid}/UpdatePersonalisedItem", (HttpContext c, string vid, string sid) => WithSession(vid, sid, s =>
			{
				// The app writes the callback's "&" as "%26" to carry it inside the portal address; a portal may hand it back so.
				var query = Uri.UnescapeDataString(c.Request.QueryString.Value ?? "");
				var q = QueryHelpers.ParseQuery(query);
				var p = FindProduct(q["itemid"].ToString());
				if (p == null)
				{
					return Results.NotFound();
				}
				lock (Gate)
				{
					var option = p.Options.FirstOrDefault(o => o.OptionNumber == q["option"].ToString()) ?? p.Options.First();
					s.Bag.Add(new BagLine { ItemID = s.NextLineId++, ItemNumber = p.ItemNumber, OptionNo = option.OptionNumber, Quantity = 1, CustomDescription = $"{p.Name} (personalised)", CustomFields = PortalTexts.TryRemove(Root(c) + c.Request.Path + query, out var text) ? new JsonArray(new JsonObject { ["Field"] = "Name", ["Value"] = text }) : new JsonArray() });
				}
				return Json(new { VisitorId = s.Visitor.Id, SessionId = s.Id, Bag = Bag(c, s) });
			}));
		}
	}
}
