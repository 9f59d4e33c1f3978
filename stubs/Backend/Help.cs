// Stand-in for the retailer's help service (/help/v2/{cc}/{lang}/): the help topics and their sections.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
	public sealed partial class HelpData
	{
		public List<HelpTopicDef> Topics { get; set; }
	}

	public sealed partial class HelpTopicDef
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string HeaderText { get; set; }
		public List<HelpSectionDef> Sections { get; set; }
	}

	public sealed partial class HelpSectionDef
	{
		public string Anchor { get; set; }
		public string Title { get; set; }
		public string HtmlContent { get; set; }
	}

	public static partial class Program
	{
		public static readonly HelpData Help = Load<HelpData>("help.json");

		private static void MapHelp(WebApplication app)
		{
			const string b = "/help/v2/{cc}/{lang}/";
			app.MapGet(b + "topics", (HttpContext c) => Json(new { HelpTopics = Help.Topics.Select(t => new { t.Id, t.Name, t.HeaderText, Sections = new object[0] }).ToList() }));
			app.MapGet(b + "topics/{id}", (HttpContext c, string id) =>
			{
				var key = Clean(id);
				var topic = Help.Topics.FirstOrDefault(t => string.Equals(t.Id, key, StringComparison.OrdinalIgnoreCase) || string.Equals(t.Name, key, StringComparison.OrdinalIgnoreCase));
				return topic == null ? Results.NotFound() : Json(new { HelpTopic = HelpTopicNode(c, topic) });
			});
			app.MapGet("/web/help/{id?}", (HttpContext c, string id) =>
			{
				var topic = Help.Topics.FirstOrDefault(t => string.Equals(t.Id, Clean(id ?? "faq"), StringComparison.OrdinalIgnoreCase));
				if (topic == null)
				{
					return Results.NotFound();
				}
				var values = HelpValues(c);
				var body = string.Join("", topic.Sections.Select(s => $"<h2 id=\"{Html(s.Anchor)}\">{Html(s.Title)}</h2>{Fill(s.HtmlContent, values)}"));
				return Page(c, topic.HeaderText, body);
			});
		}

		/// <summary>A topic with its section HTML filled in from the live data (delivery charges, web links, phone number).</summary>
		private static object HelpTopicNode(HttpContext c, HelpTopicDef topic)
		{
			var values = HelpValues(c);
			return new
			{
				topic.Id,
				topic.Name,
				topic.HeaderText,
				Sections = topic.Sections.Select(s => new { s.Anchor, s.Title, HtmlContent = Fill(s.HtmlContent, values) }).ToList()
			};
		}

		private static Dictionary<string, string> HelpValues(HttpContext c)
		{
			return new Dictionary<string, string>
			{
				["DeliveryCharge"] = Catalogue.Delivery.Charge.ToString("0.00"),
				["FreeOver"] = Catalogue.Delivery.FreeOver.ToString("0"),
				["WebRoot"] = Root(c) + "/web/",
				["SiteRoot"] = Site(c) + "/",
				["CurrencyCode"] = Catalogue.Currency.Code,
				["CustomerServiceTel"] = "01632960000"
			};
		}
	}
}
