// Stand-in for the hit builders of Android.Gms.Analytics.HitBuilders (Xamarin.GooglePlayServices.Analytics).
// The app names HitBuilders as a namespace (using Android.Gms.Analytics.HitBuilders), so the builders
// live in one. Each builds the map of measurement-protocol fields a Tracker sends.
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Gms.Analytics.Ecommerce;

namespace Android.Gms.Analytics.HitBuilders
{
	public partial class HitBuilder : Java.Lang.Object
	{
		readonly Dictionary<string, string> map = new Dictionary<string, string>();
		readonly List<Product> products = new List<Product>();
		ProductAction productAction;

		protected HitBuilder()
		{
		}

		protected void SetField(string name, string value)
		{
			if (name == null)
				return;
			if (value == null)
				map.Remove(name);
			else
				map[name] = value;
		}

		protected static string Number(double value) => value.ToString(CultureInfo.InvariantCulture);

		public HitBuilder SetAll(IDictionary<string, string> @params)
		{
			if (@params != null)
				foreach (var pair in @params)
					SetField(pair.Key, pair.Value);
			return this;
		}

		public HitBuilder AddProduct(Product product)
		{
			if (product != null)
				products.Add(product);
			return this;
		}

		public HitBuilder SetProductAction(ProductAction action)
		{
			productAction = action;
			return this;
		}

		/// <summary>
		/// Build here writes only the stored fields, the product action and the products; the
		/// library's builder also writes promotions, impressions and custom dimensions or metrics,
		/// which this stub has no methods for.
		/// </summary>
		public IDictionary<string, string> Build()
		{
			var result = new Dictionary<string, string>(map);
			productAction?.WriteTo(result);
			for (var i = 0; i < products.Count; i++)
				products[i].WriteTo(result, "&pr" + (i + 1));
			return result;
		}
	}

	public partial class EventBuilder : HitBuilder
	{
		public EventBuilder()
		{
			SetField("&t", "event");
		}

		public EventBuilder SetCategory(string category)
		{
			SetField("&ec", category);
			return this;
		}

		public EventBuilder SetAction(string action)
		{
			SetField("&ea", action);
			return this;
		}

		public EventBuilder SetLabel(string label)
		{
			SetField("&el", label);
			return this;
		}

		public EventBuilder SetValue(long value)
		{
			SetField("&ev", value.ToString(CultureInfo.InvariantCulture));
			return this;
		}
	}

	public partial class ScreenViewBuilder : HitBuilder
	{
		public ScreenViewBuilder()
		{
			SetField("&t", "screenview");
		}
	}

	public partial class TransactionBuilder : HitBuilder
	{
		public TransactionBuilder()
		{
			SetField("&t", "transaction");
		}

		public TransactionBuilder SetTransactionId(string transactionId)
		{
			SetField("&ti", transactionId);
			return this;
		}

		public TransactionBuilder SetRevenue(double revenue)
		{
			SetField("&tr", Number(revenue));
			return this;
		}

		public TransactionBuilder SetShipping(double shipping)
		{
			SetField("&ts", Number(shipping));
			return this;
		}

		public TransactionBuilder SetCurrencyCode(string currencyCode)
		{
			SetField("&cu", currencyCode);
			return this;
		}
	}

	public partial class ItemBuilder : HitBuilder
	{
		public ItemBuilder()
		{
			SetField("&t", "item");
		}

		public ItemBuilder SetTransactionId(string transactionId)
		{
			SetField("&ti", transactionId);
			return this;
		}

		public ItemBuilder SetName(string name)
		{
			SetField("&in", name);
			return this;
		}

		public ItemBuilder SetSku(string sku)
		{
			SetField("&ic", sku);
			return this;
		}

		public ItemBuilder SetCategory(string category)
		{
			SetField("&iv", category);
			return this;
		}

		public ItemBuilder SetPrice(double price)
		{
			SetField("&ip", Number(price));
			return this;
		}

		public ItemBuilder SetQuantity(long quantity)
		{
			SetField("&iq", quantity.ToString(CultureInfo.InvariantCulture));
			return this;
		}

		public ItemBuilder SetCurrencyCode(string currencyCode)
		{
			SetField("&cu", currencyCode);
			return this;
		}
	}
}
