/*
 * Reads a custom item's data out of a block of JavaScript text, one line at a time, by matching
 * substrings such as "sku" and "quantity". Each match is passed to ResolveValue, which takes the
 * text after '=' and strips quotes and semicolons. The summary lines go through a small state
 * machine that builds CustomItemField name and value pairs. Option and Chain are fixed values, not
 * parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeZo.Models.Personalisation
{
    public class CustomItemModel
    {
        public string ItemType { get; set; }
        public string ItemId { get; set; }
        public string Option { get; set; }
        public string Chain { get; set; }
        public int Qty = 0;
        public List<CustomItemField> Summary { get; set; }
        public bool ItemAddedIntoShoppingBag { get; set; }
        public string PrintJobRef { get; set; }
        public decimal Price { get; set; }
        public string ImageUrl { get; set; }

        public CustomItemModel() {}

        /// <summary>
        /// The input must be non-null because it is split on '\n' straight away. When a keyword
        /// appears in no line, ResolveValue receives null and the matching field stays null.
        /// </summary>
        public CustomItemModel(string javaScriptDataString)
        {

            Option = "01";
            Chain = "Q";

            var splitJavaScripArray = new List<string>(javaScriptDataString.Split('\n'));

            // For each field, only the first line that contains the keyword anywhere is used, so a
            // line holding "sku" inside another word would also match.
            PrintJobRef = ResolveValue(splitJavaScripArray.FirstOrDefault(s => s.Contains("ref =")));

            ItemId = ResolveValue(splitJavaScripArray.FirstOrDefault(s => s.Contains("sku")));
            Qty = 1;
            int.TryParse(ResolveValue(splitJavaScripArray.FirstOrDefault(s => s.Contains("quantity"))), out Qty);

            // When there is no "unit" line or the text does not parse under the current culture,
            // TryParse leaves itemPrice at 0, so Price becomes 0.
            decimal.TryParse(ResolveValue(splitJavaScripArray.FirstOrDefault(s => s.Contains("unit"))), out decimal itemPrice);
            Price = itemPrice;

            ItemType = ResolveValue(splitJavaScripArray.FirstOrDefault(s => s.Contains("product_type")));

            ImageUrl = ResolveValue(splitJavaScripArray.FirstOrDefault(s => s.Contains("thumbnail_url")));

            // The summary runs from the first line mentioning "summary" up to, but not including,
            // the welvalin line containing ");".
            int summaryStartIndex = splitJavaScripArray.FindIndex(s => s.Contains("summary"));

            if (summaryStartIndex > -1)
            {
                // IndexOf finds the first line with the same text, and only ");" lines placed
                // after the summary start are accepted.
                int summaryEndIndex = splitJavaScripArray
                    .FindIndex(s => s.Contains(");") && splitJavaScripArray.IndexOf(s) > summaryStartIndex);

                if (summaryEndIndex > -1)
                {
                    List<string> summaryArray = splitJavaScripArray.GetRange(summaryStartIndex,
                        summaryEndIndex - summaryStartIndex);

                    if (summaryArray != null)
                    {
                        CustomItemField summaryField = null;

                        Summary = new List<CustomItemField>();

                        // A field is created on a "name" line, filled on a later "value" line and
                        // dropped on "}". It is added once it has both a name and a value, and is
                        // then dropped.
                        foreach (var rawValue in summaryArray)
                        {
                            // "name" is tested first, so a line containing both "name" and "value"
                            // starts a new field, and a new "name" line discards any field left
                            // unfinished.
                            if (rawValue.Contains("name"))
                            {
                                summaryField = new CustomItemField { Field = ResolveValue(rawValue) };
                            }
                            else if (rawValue.Contains("value") && summaryField != null)
                            {
                                summaryField.Value = ResolveValue(rawValue);
                            }
                            else if (rawValue.Contains("}"))
                            {
                                summaryField = null;
                            }
                            // The check runs after every line, so a pair is added at its "value"
                            // line. A field whose name resolved to empty is never added, and it is
                            // replaced at the next "name" line.
                            if (!string.IsNullOrEmpty(summaryField?.Value))
                            {
                                if (!string.IsNullOrEmpty(summaryField?.Field))
                                {
                                    Summary.Add(summaryField);
                                    summaryField = null;
                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Takes the text between the first and second '=', removes every ';' and '"', then trims.
        /// So `quantity = 2;` gives "2" and `url = "a?b=c";` gives "a?b". A null line, or one with
        /// no '=', gives null.
        /// </summary>
        private string ResolveValue(string rawValueString)
        {
            var resolvedValue =
                rawValueString?.Split('=').ElementAtOrDefault(1);

            resolvedValue = resolvedValue?.Replace(";", string.Empty).
                Replace("\"", string.Empty).Trim();

            return resolvedValue;
        }
    }

    /// <summary>
    /// One name and value pair from the summary section.
    /// </summary>
    public class CustomItemField
    {
        public string Field { get; set; }
        public string Value { get; set; }
    }
}
