// Stand-in for Android.Gms.Analytics.Ecommerce Product and ProductAction
// (Xamarin.GooglePlayServices.Analytics): enhanced-ecommerce fields added to a hit.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Android.Gms.Analytics.Ecommerce
{
	public partial class Product : Java.Lang.Object
	{
		readonly Dictionary<string, string> fields = new Dictionary<string, string>();

		Product Put(string key, string value)
		{
			if (value == null)
				fields.Remove(key);
			else
				fields[key] = value;
			return this;
		}

		public Product SetId(string value) => Put("id", value);

		public Product SetName(string value) => Put("nm", value);

		public Product SetBrand(string value) => Put("br", value);

		public Product SetCategory(string value) => Put("ca", value);

		public Product SetVariant(string value) => Put("va", value);

		public Product SetCustomMetric(int index, int value) => Put("cm" + index, value.ToString(CultureInfo.InvariantCulture));

		internal void WriteTo(IDictionary<string, string> hit, string prefix)
		{
			foreach (var pair in fields)
				hit[prefix + pair.Key] = pair.Value;
		}
	}

	public partial class ProductAction : Java.Lang.Object
	{
		public const string ActionDetail = "detail";

		readonly Dictionary<string, string> fields = new Dictionary<string, string>();

		public ProductAction(string action)
		{
			fields["&pa"] = action;
		}

		public ProductAction SetTransactionRevenue(double value)
		{
			fields["&tr"] = value.ToString(CultureInfo.InvariantCulture);
			return this;
		}

		internal void WriteTo(IDictionary<string, string> hit)
		{
			foreach (var pair in fields)
				hit[pair.Key] = pair.Value;
		}
	}
}
