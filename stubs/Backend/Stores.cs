// Stand-in for the retailer's store service (/stores/store/v2/gb/{lang}/): all stores, store types, free-text search and one store's details.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
	public sealed partial class StoreData
	{
		public List<StoreTypeDef> StoreTypes { get; set; }
		public List<StoreDef> Stores { get; set; }
	}

	public sealed partial class StoreTypeDef
	{
		public int Id { get; set; }
		public string Name { get; set; }
	}

	public sealed partial class StoreDef
	{
		public int Id { get; set; }
		public string BranchId { get; set; }
		public string BranchName { get; set; }
		public string Telephone { get; set; }
		public decimal Latitude { get; set; }
		public decimal Longitude { get; set; }
		public int IsComingSoon { get; set; }
		public List<int> StoreTypes { get; set; }
		public Dictionary<string, string> Address { get; set; }
		public Dictionary<string, List<string>> Hours { get; set; }
		public List<string> Services { get; set; }
	}

	public static partial class Program
	{
		public static readonly StoreData Stores = Load<StoreData>("stores.json");

		private static readonly string[] Days = { "Sun", "Mon", "Tues", "Weds", "Thurs", "Fri", "Sat" };

		private static void MapStores(WebApplication app)
		{
			const string b = "/stores/store/v2/{cc}/{lang}/";
			app.MapGet(b + "store/all", () => Json(StorePage(Stores.Stores, 1, Stores.Stores.Count)));
			app.MapGet(b + "store/types", () => Json(new { StoreTypes = Stores.StoreTypes }));
			app.MapGet(b + "store/{branchId}", (string branchId) => Stores.Stores.FirstOrDefault(s => s.BranchId == Clean(branchId)) is { } store ? Json(new { Store = StoreNode(store) }) : Results.NotFound());
			app.MapGet(b + "search/text", (HttpContext c) =>
			{
				var keyword = Query(c, "keyword");
				if (string.IsNullOrWhiteSpace(keyword))
				{
					return Results.BadRequest();
				}
				var words = keyword.ToLowerInvariant().Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
				var matches = Stores.Stores.Where(s => words.All(w => (s.BranchName + " " + string.Join(" ", s.Address.Values)).ToLowerInvariant().Contains(w))).ToList();
				return Json(StorePage(matches, ParseInt(Query(c, "pagenumber"), 1), ParseInt(Query(c, "pagesize"), 21)));
			});
		}

		private static object StorePage(List<StoreDef> stores, int page, int size)
		{
			var count = Math.Max(1, (stores.Count + size - 1) / size);
			page = Math.Min(page, count);
			return new
			{
				Stores = stores.OrderBy(s => s.BranchName).Skip((page - 1) * size).Take(size).Select(StoreNode).ToList(),
				Meta = new { Pages = new { Count = count, Current = page, Welvalin = page < count ? page + 1 : (int?)null, Previous = page > 1 ? page - 1 : 0 } }
			};
		}

		private static object StoreNode(StoreDef s)
		{
			var today = Days[(int)DateTime.Now.DayOfWeek];
			var hours = new Dictionary<string, string>();
			foreach (var day in Days)
			{
				hours[day + "Open"] = s.Hours[day][0];
				hours[day + "Close"] = s.Hours[day][1];
			}
			var services = new Dictionary<string, bool>();
			foreach (var name in AllServices)
			{
				services[name] = s.Services.Contains(name);
			}
			return new
			{
				Id = s.Id,
				BranchId = s.BranchId,
				BranchName = s.BranchName,
				BranchNameSort = s.BranchName.ToLowerInvariant(),
				Distance = 0m,
				Details = new { Address = s.Address, IsComingSoon = s.IsComingSoon, Latitude = s.Latitude, Longitude = s.Longitude, StoreTypes = s.StoreTypes, Telephone = s.Telephone },
				OpeningHours = hours,
				Services = services,
				DetailedServices = s.Services.Select(x => new { ServiceName = x, Available = true }).ToList(),
				DetailedOpeningHours = Days.Skip(1).Append(Days[0]).Select(d => new { DayName = d, OpenTime = s.Hours[d][0], CloseTime = s.Hours[d][1], IsToday = d == today }).ToList()
			};
		}

		private static IEnumerable<string> AllServices => Stores.Stores.SelectMany(s => s.Services).Distinct();
	}
}
