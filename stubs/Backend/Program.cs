// Stand-in for the retailer's back end: one loopback server for the catalogue, order, tracking, help, stores, search, CMS, decision and chat services the app calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Backend
{
	public static partial class Program
	{
		// The first path segment of every service; whatever comes before it (e.g. "/api") is the base the app was given.
		private static readonly string[] ServiceRoots = { "catalogue", "order", "tracking", "help", "stores", "search", "suggest", "pixel", "decide", "cdn", "cms", "chat", "web" };

		public static readonly JsonSerializerOptions DataOptions = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip };

		public static readonly object Gate = new object();

		public static void Main(string[] args)
		{
			var builder = WebApplication.CreateBuilder(args);
			// The web site's address (--site http://127.0.0.5): the server listens there too, on the default port the app's page addresses imply.
			SiteUrl = builder.Configuration["site"]?.TrimEnd('/');
			if (SiteUrl != null)
			{
				builder.WebHost.UseUrls(builder.Configuration["urls"] + ";" + SiteUrl);
			}
			builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
			builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
			var app = builder.Build();
			app.Use(async (context, next) =>
			{
				SplitBase(context.Request);
				await next();
			});
			app.UseRouting();
			MapCatalogue(app);
			MapOrder(app);
			MapTracking(app);
			MapHelp(app);
			MapStores(app);
			MapCms(app);
			MapDecisions(app);
			MapChat(app);
			MapSite(app);
			app.Run();
		}

		/// <summary>Moves whatever precedes the service root into PathBase, so "/api/catalogue/..." and "/catalogue/..." route alike.</summary>
		private static void SplitBase(HttpRequest request)
		{
			var segments = (request.Path.Value ?? "").Split('/');
			for (int i = 0; i < segments.Length; i++)
			{
				if (ServiceRoots.Contains(segments[i], StringComparer.OrdinalIgnoreCase))
				{
					var prefix = string.Join("/", segments.Take(i)).TrimEnd('/');
					if (prefix.Length > 0)
					{
						request.PathBase = request.PathBase.Add(new PathString(prefix));
					}
					request.Path = new PathString("/" + string.Join("/", segments.Skip(i)));
					return;
				}
			}
		}

		/// <summary>The address the app reached this server by, e.g. http://127.0.0.1:5080/api.</summary>
		public static string Root(HttpContext context)
		{
			return $"{context.Request.Scheme}://{context.Request.Host}{context.Request.PathBase}";
		}

		public static T Load<T>(string name)
		{
			var path = Path.Combine(AppContext.BaseDirectory, "data", name);
			return JsonSerializer.Deserialize<T>(File.ReadAllText(path), DataOptions);
		}

		public static IResult Json(object value, int status = 200)
		{
			return Results.Json(value, statusCode: status);
		}

		/// <summary>Request values arrive lower-cased and sometimes with a stray space (the app appends " &amp;ExcludeDataElements").</summary>
		public static string Clean(string value)
		{
			return Uri.UnescapeDataString(value ?? "").Trim();
		}

		public static string Query(HttpContext context, string name)
		{
			var value = context.Request.Query[name].ToString();
			return string.IsNullOrEmpty(value) ? null : Clean(value);
		}

		public static string NewId()
		{
			return Guid.NewGuid().ToString("N");
		}

		public static string Money(string symbol, double amount)
		{
			return symbol + (amount == Math.Floor(amount) ? amount.ToString("0") : amount.ToString("0.00"));
		}

		public static string Html(string text)
		{
			return System.Net.WebUtility.HtmlEncode(text ?? "");
		}

		public static string Fill(string template, IDictionary<string, string> values)
		{
			return Regex.Replace(template ?? "", "\\{([A-Za-z]+)\\}", m => values.TryGetValue(m.Groups[1].Value, out var v) ? v : m.Value);
		}
	}
}
