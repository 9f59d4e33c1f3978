// Stand-in for the personalisation decision engine (Monetate decide API): feature experiments, page banners with countdowns and product recommendations.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
	public sealed partial class DecisionData
	{
		public string Account { get; set; }
		public string Domain { get; set; }
		public string Instance { get; set; }
		public bool Contingency { get; set; }
		public string ContingencyRedirect { get; set; }
		public List<string> Features { get; set; }
		public List<ExperimentDef> Experiments { get; set; }
		public List<BannerDef> Banners { get; set; }
	}

	public sealed partial class ExperimentDef
	{
		public string Name { get; set; }
		public List<string> Features { get; set; }
		public int Percent { get; set; }
	}

	public sealed partial class BannerDef
	{
		public string PageType { get; set; }
		public string Image { get; set; }
		public string MessageType { get; set; }
		public string Variable { get; set; }
		public int? CountdownDays { get; set; }
	}

	public static partial class Program
	{
		public static readonly DecisionData Decisions = Load<DecisionData>("decisions.json");

		// Events the engine has been told about, per monetate id (page views, carts, purchases).
		public static readonly Dictionary<string, List<string>> DecisionEvents = new Dictionary<string, List<string>>();

		private static void MapDecisions(WebApplication app)
		{
			app.MapPost("/decide/{account}", async (HttpContext c, string account) =>
			{
				if (!string.Equals(Clean(account), Decisions.Account, StringComparison.OrdinalIgnoreCase))
				{
					return Results.NotFound();
				}
				var body = await ReadBody(c);
				if (body?["events"] is not JsonArray events)
				{
					return Results.BadRequest();
				}
				return Json(Decide(c, body, events));
			});
		}

		private static int Bucket(string id, string experiment)
		{
			return SHA256.HashData(Encoding.UTF8.GetBytes(id + "/" + experiment))[0] * 100 / 256;
		}

		private static object Decide(HttpContext c, JsonNode body, JsonArray events)
		{
			var monetateId = (string)body["monetateId"];
			if (string.IsNullOrEmpty(monetateId))
			{
				monetateId = "2." + Math.Abs(BitConverter.ToInt32(RandomNumberGenerator.GetBytes(4))) + "." + DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			}
			var identity = (string)body["customerId"] ?? monetateId;
			string pageType = null;
			var seeds = new List<string>();
			string requestId = null;
			var actionTypes = new List<string>();
			lock (Gate)
			{
				if (!DecisionEvents.TryGetValue(monetateId, out var log))
				{
					DecisionEvents[monetateId] = log = new List<string>();
				}
				foreach (var e in events)
				{
					var type = (string)e?["eventType"] ?? "";
					log.Add(type);
					switch (type)
					{
						case "monetate:context:PageView":
							pageType = (string)e["pageType"];
							break;
						case "monetate:context:ProductView":
							seeds.AddRange((e["products"] as JsonArray ?? new JsonArray()).Select(x => (string)x));
							break;
						case "monetate:context:ProductDetailView":
							seeds.AddRange((e["products"] as JsonArray ?? new JsonArray()).Select(x => (string)x?["productId"]));
							break;
						case "monetate:context:Cart":
							seeds.AddRange((e["cartLines"] as JsonArray ?? new JsonArray()).Select(x => (string)x?["pid"]));
							break;
						case "monetate:decision:DecisionRequest":
							requestId = (string)e["requestId"];
							actionTypes.AddRange((e["actionTypes"] as JsonArray ?? new JsonArray()).Select(x => (string)x));
							break;
					}
				}
			}

			var actions = new List<object>();
			var actionId = 1;
			if (actionTypes.Contains("monetate:action:OmnichannelJson"))
			{
				foreach (var experiment in Decisions.Experiments)
				{
					actions.Add(new { actionType = "monetate:action:OmnichannelJson", actionId = actionId++, json = new { features = experiment.Features, controlGroupType = Bucket(identity, experiment.Name) < experiment.Percent ? "enabled" : "control" } });
				}
				foreach (var banner in Decisions.Banners.Where(x => string.Equals(x.PageType, pageType, StringComparison.OrdinalIgnoreCase)))
				{
					var variable = banner.MessageType == "OtherWebPage" ? $"{Root(c)}/web/{banner.Variable}" : banner.Variable;
					var end = banner.CountdownDays.HasValue ? DateTime.UtcNow.Date.AddDays(banner.CountdownDays.Value).AddHours(23).AddMinutes(59).ToString("yyyy-MM-ddTHH:mm:ssZ") : null;
					actions.Add(new { actionType = "monetate:action:OmnichannelJson", actionId = actionId++, json = new { imageURL = $"{Root(c)}/cdn/images/{banner.Image}", messageType = banner.MessageType, variable, controlGroupType = (string)null, countDownEndTime = end } });
				}
			}
			if (actionTypes.Contains("monetate:action:OmnichannelRecommendation"))
			{
				var seedProducts = seeds.Where(x => x != null).Select(FindProduct).Where(p => p != null).ToList();
				var departments = seedProducts.Select(p => p.Department).ToHashSet();
				var picks = Catalogue.Products.Where(p => !seedProducts.Contains(p) && (departments.Count == 0 || departments.Contains(p.Department)))
					.OrderByDescending(p => seedProducts.Any(s => s.Category == p.Category)).ThenByDescending(p => p.Rating).ThenByDescending(p => p.NewIn).Take(8).ToList();
				actions.Add(new
				{
					actionType = "monetate:action:OmnichannelRecommendation",
					actionId = actionId++,
					json = new { },
					Items = picks.Select(p => new
					{
						id = p.ItemNumber,
						itemGroupId = p.Dashed,
						title = p.Name,
						price = p.WasPrice ?? p.Price,
						salePrice = p.Discounted ? p.Price : (double?)null,
						imageLink = $"{Root(c)}/cdn/images/{p.Images.First()}",
						link = $"{Root(c)}/web{ItemWebPath(p)}",
						productType = p.Category,
						Url = ItemWebPath(p)
					}).ToList()
				});
			}
			return new { meta = new { code = 200, monetateId }, data = new { responses = new[] { new { requestId = requestId ?? NewId(), actions } } } };
		}
	}
}
