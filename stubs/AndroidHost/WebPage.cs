// Stand-in for what a WebView shows and how a person uses it: the page of a shown WebView printed as text, links, form
// fields by name and buttons (from the WebView's one parsed document, as its scripts left it), typing into its fields
// (into that document, where the page's scripts read them), and taps on its links (followed) and buttons (their form
// submitted, as a script's submit() does).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using Android.Webkit;

namespace AndroidHost
{
	static class WebPage
	{
		static readonly HashSet<string> Blocks = new HashSet<string> { "p", "div", "h1", "h2", "h3", "h4", "li", "tr", "ul", "ol", "table", "form", "br", "pre", "section", "header", "footer" };

		static IElement Body(WebView web) => web.Document?.Body;

		/// <summary>Prints the page under its WebView: its title, then its lines of text with [link], [field] and [button] marks.</summary>
		public static void Print(WebView web, int depth, StringBuilder text)
		{
			if (web.Data == null)
				return;
			var lines = new List<string> { "page \"" + web.Title + "\"" };
			var line = new StringBuilder();
			if (Body(web) != null)
				Walk(Body(web), line, lines);
			Flush(line, lines);
			foreach (string l in lines)
				text.Append(new string(' ', depth * 2)).AppendLine(l);
		}

		static void Walk(INode node, StringBuilder line, List<string> lines)
		{
			foreach (var n in node.ChildNodes)
			{
				switch (n)
				{
					case IText t:
						line.Append(t.Data);
						break;
					case IHtmlScriptElement:
					case IHtmlStyleElement:
						break;
					case IHtmlAnchorElement a:
						line.Append(" [link \"" + Label(a) + "\"] ");
						break;
					case IHtmlElement e when IsButton(e):
						line.Append(" [button \"" + ButtonLabel(e) + "\"] ");
						break;
					case IHtmlInputElement i when i.Type == "hidden":
						break;
					case IHtmlInputElement i:
						line.Append(" [field " + i.Name + " \"" + (i.Type == "password" ? new string('*', i.Value.Length) : i.Value) + "\"] ");
						break;
					case IHtmlTextAreaElement f:
						line.Append(" [field " + f.Name + " \"" + f.Value + "\"] ");
						break;
					case IHtmlSelectElement f:
						line.Append(" [field " + f.Name + " \"" + f.Value + "\"] ");
						break;
					case IElement e:
						bool block = Blocks.Contains(e.LocalName);
						if (block)
							Flush(line, lines);
						Walk(e, line, lines);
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

		static string Label(IElement n) => Regex.Replace(n.TextContent, "\\s+", " ").Trim();

		static bool IsButton(IElement n) => n is IHtmlButtonElement || n is IHtmlInputElement { Type: "submit" or "button" };

		static string ButtonLabel(IElement n) => n is IHtmlInputElement i ? i.GetAttribute("value") ?? "Submit" : Label(n);

		/// <summary>Types into the field of that name on a shown page; false when no page has one.</summary>
		public static bool Type(IEnumerable<WebView> webs, string name, string text)
		{
			foreach (var web in webs)
			{
				switch (Body(web)?.Descendants<IHtmlElement>().FirstOrDefault(n => n.GetAttribute("name") == name && n is IHtmlInputElement or IHtmlTextAreaElement or IHtmlSelectElement))
				{
					case IHtmlInputElement i:
						i.Value = text ?? "";
						return true;
					case IHtmlTextAreaElement f:
						f.Value = text ?? "";
						return true;
					case IHtmlSelectElement f:
						f.Value = text ?? "";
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
				var hit = Body(web)?.Descendants<IHtmlElement>().FirstOrDefault(n => (n is IHtmlAnchorElement || IsButton(n))
					&& (string.Equals(ButtonLabel(n), target, StringComparison.OrdinalIgnoreCase) || n.Id == target));
				if (hit == null)
					continue;
				if (hit is IHtmlAnchorElement a)
					web.Navigate(a.Href);
				else
					_ = ((hit as IHtmlButtonElement)?.Form ?? (hit as IHtmlInputElement)?.Form ?? throw new InvalidOperationException(target + " is in no form")).SubmitAsync(hit);
				return true;
			}
			return false;
		}
	}
}
