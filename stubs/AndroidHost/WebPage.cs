// Stand-in for what a WebView shows and how a person uses it: the page of a shown WebView printed as text, links, form
// fields by name and buttons (parsed with HtmlAgilityPack; no script runs), typing into its fields, and taps on its links
// (followed) and buttons (their form posted with its fields).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Android.Webkit;
using HtmlAgilityPack;

namespace AndroidHost
{
	static class WebPage
	{
		// What the person typed into a page's fields, by field name; keyed by the page's source as fetched, so a new page starts empty.
		static readonly ConditionalWeakTable<string, Dictionary<string, string>> typed = new ConditionalWeakTable<string, Dictionary<string, string>>();

		static readonly HashSet<string> Blocks = new HashSet<string> { "p", "div", "h1", "h2", "h3", "h4", "li", "tr", "ul", "ol", "table", "form", "br", "pre", "section", "header", "footer" };

		static HtmlNode Body(WebView web)
		{
			if (web.Data == null || web.DataMimeType?.Contains("html") != true)
				return null;
			var document = new HtmlDocument();
			document.LoadHtml(web.Data);
			return document.DocumentNode.SelectSingleNode("//body") ?? document.DocumentNode;
		}

		static Dictionary<string, string> Fields(WebView web) => typed.GetValue(web.Data, _ => new Dictionary<string, string>());

		/// <summary>Prints the page under its WebView: its title, then its lines of text with [link], [field] and [button] marks.</summary>
		public static void Print(WebView web, int depth, StringBuilder text)
		{
			if (web.Data == null)
				return;
			var lines = new List<string> { "page \"" + web.Title + "\"" };
			var body = Body(web);
			if (body == null)
				lines.AddRange(web.Data.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));
			else
			{
				var line = new StringBuilder();
				Walk(body, line, lines, Fields(web));
				Flush(line, lines);
			}
			foreach (string line in lines)
				text.Append(new string(' ', depth * 2)).AppendLine(line);
		}

		static void Walk(HtmlNode node, StringBuilder line, List<string> lines, Dictionary<string, string> fields)
		{
			foreach (var n in node.ChildNodes)
			{
				switch (n.Name)
				{
					case "#text":
						line.Append(HtmlEntity.DeEntitize(n.InnerText));
						break;
					case "#comment":
					case "script":
					case "style":
						break;
					case "a":
						line.Append(" [link \"" + Label(n) + "\"] ");
						break;
					case "button":
					case "input" when IsInputButton(n):
						line.Append(" [button \"" + ButtonLabel(n) + "\"] ");
						break;
					case "input" when n.GetAttributeValue("type", "text") == "hidden":
						break;
					case "input":
					case "textarea":
					case "select":
						string name = n.GetAttributeValue("name", "");
						string value = fields.GetValueOrDefault(name) ?? n.GetAttributeValue("value", "");
						line.Append(" [field " + name + " \"" + (n.GetAttributeValue("type", "") == "password" ? new string('*', value.Length) : value) + "\"] ");
						break;
					default:
						bool block = Blocks.Contains(n.Name);
						if (block)
							Flush(line, lines);
						Walk(n, line, lines, fields);
						if (block)
							Flush(line, lines);
						break;
				}
			}
		}

		static void Flush(StringBuilder line, List<string> lines)
		{
			string text = Regex.Replace(line.ToString(), "\\s+", " ").Trim();
			if (text.Length > 0)
				lines.Add(text);
			line.Clear();
		}

		static string Label(HtmlNode n) => Regex.Replace(HtmlEntity.DeEntitize(n.InnerText), "\\s+", " ").Trim();

		static bool IsField(HtmlNode n) => n.Name is "input" or "textarea" or "select";

		static bool IsInputButton(HtmlNode n) => n.Name == "input" && n.GetAttributeValue("type", "") is "submit" or "button";

		static string ButtonLabel(HtmlNode n) => n.Name == "input" ? n.GetAttributeValue("value", "Submit") : Label(n);

		/// <summary>Types into the field of that name on a shown page; false when no page has one.</summary>
		public static bool Type(IEnumerable<WebView> webs, string name, string text)
		{
			foreach (var web in webs)
			{
				if (Body(web)?.Descendants().Any(n => IsField(n) && n.GetAttributeValue("name", "") == name) == true)
				{
					Fields(web)[name] = text ?? "";
					return true;
				}
			}
			return false;
		}

		/// <summary>Taps the link or button showing that text (or with that id) on a shown page; false when no page has one.</summary>
		public static bool Tap(IEnumerable<WebView> webs, string target)
		{
			target = target.Trim('"');
			foreach (var web in webs)
			{
				var hit = Body(web)?.Descendants().FirstOrDefault(n => (n.Name is "a" or "button" || IsInputButton(n))
					&& (string.Equals(ButtonLabel(n), target, StringComparison.OrdinalIgnoreCase) || n.Id == target));
				if (hit == null)
					continue;
				var page = new Uri(web.Url);
				if (hit.Name == "a")
				{
					web.Navigate(new Uri(page, HtmlEntity.DeEntitize(hit.GetAttributeValue("href", ""))).AbsoluteUri);
					return true;
				}
				var form = hit.AncestorsAndSelf("form").FirstOrDefault() ?? throw new InvalidOperationException(target + " is in no form");
				var fields = Fields(web);
				var values = form.Descendants().Where(n => IsField(n) && n.GetAttributeValue("name", "") != "" && (n == hit || !IsInputButton(n)))
					.Select(n => Uri.EscapeDataString(n.GetAttributeValue("name", "")) + "=" + Uri.EscapeDataString(fields.GetValueOrDefault(n.GetAttributeValue("name", "")) ?? HtmlEntity.DeEntitize(n.GetAttributeValue("value", ""))));
				string query = string.Join("&", values);
				var action = new Uri(page, HtmlEntity.DeEntitize(form.GetAttributeValue("action", web.Url)));
				if (form.GetAttributeValue("method", "get").Equals("post", StringComparison.OrdinalIgnoreCase))
					web.Navigate(action.AbsoluteUri, Encoding.UTF8.GetBytes(query));
				else
					web.Navigate(new UriBuilder(action) { Query = query }.Uri.AbsoluteUri);
				return true;
			}
			return false;
		}
	}
}
