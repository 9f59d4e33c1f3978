/*
 * Drives an embedded web personalisation gateway for one personalised item. Init sets the item,
 * and GetGatewayUrl fills configured URL templates, including a callback URL built on the
 * order-service address. The hosting view asks PageFinishedLoading and ShouldGetJsonContent
 * whether a URL is that callback. It also passes posted script messages to JavascriptCallback,
 * which parses them, publishes add-to-bag messages and returns flags plus a script to post back.
 * AdditionalServices stores appointment name and telephone on the instance, and later callbacks
 * keep reusing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TelmeZo.Models.CustomisedItem;
using Xamarin.Forms;

using TotalPlatformCommon.Shared.Providers;
using TelmeZo.Models.Personalisation;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Messages.Personalisation;
using TelmeZo.Enumerations;

namespace TelmeZo.ViewModels.PersonalisedItems
{

    public class PersonalisedItemViewModel : BaseViewModel
    {
        public PersonalisedItem PersonalisedItem { get; set; }

        /// <summary>
        /// Derived from PersonalisedItem on each read, so Init must have been called first.
        /// </summary>
        public CustomisedItemEditType CustomisedItemEditType => PersonalisedItem.CustomItemEditType();

        /// <summary>
        /// Set by AdditionalServices when a posted message contains "OPEN_PDF".
        /// </summary>
        public string MadeToMeasurePDFurl { get; set; }

        /// <summary>
        /// Key of the summary object inside the first body item, which is read and then stripped
        /// for measurement and fitting messages.
        /// </summary>
        private const string SummaryService = "summary";

        /// <summary>
        /// These two are set from measurement or fitting messages and are never reset here. They
        /// therefore carry over into every later callback on this instance until overwritten.
        /// </summary>
        private string appointmentName = string.Empty;
        private string telephone = string.Empty;

        private readonly ClientSession clientSession;

        public PersonalisedItemViewModel()
        {
            clientSession = (ClientSession) IoCContainer.Current.Resolve<IClientSession>();
        }

        public void Init(LaunchPersonalisationPortalMessage msg)
        {
            PersonalisedItem = new PersonalisedItem(msg);
        }

        public void Init(PersonalisedItem personalisedItem)
        {
            PersonalisedItem = personalisedItem;
        }

        public bool PageFinishedLoading(string url)
        {
            var result = false;

            // Exact string comparison against the encoded callback URL, with "&" written as "%26".
            var expectedCallbackUrl = CreateCallbackUrl();

            if (url == expectedCallbackUrl)
            {
                result = true;
            }

            return result;
        }

        public JavascriptCallbackResultObject JavascriptCallback(string message)
        {
            var result = false;

            var json = message;

            var javascriptCallbackResultObject = new JavascriptCallbackResultObject();

            try
            {
                // AdditionalServices sets flags, may strip the summary object, and returns the
                // re-serialised JSON. That returned text, not the original message, is what gets
                // deserialised.
                json = AdditionalServices(json, javascriptCallbackResultObject);

                var jsonResult = JsonConvert.DeserializeObject<RootObject>(json);

                // The telephone, and below the appointment name, are copied back onto the first
                // item because their summary object was removed before deserialising.
                if (!string.IsNullOrWhiteSpace(telephone))
                {
                    jsonResult.Body.Items.FirstOrDefault().Telephone = telephone;
                }

                // Null when the message has no body, no items or no Sku.
                javascriptCallbackResultObject.ItemCode = jsonResult?.Body?.Items?.FirstOrDefault()?.Sku;

                if (!string.IsNullOrWhiteSpace(appointmentName))
                {
                    jsonResult.Body.Items.FirstOrDefault().AppointmentName = appointmentName;
                }

                // Only this message name publishes to the bag and sets result to true; every other
                // message reports false.
                if (jsonResult.Name == "ADD_TO_CART_CALLBACK")
                {
                    javascriptCallbackResultObject.IsAddToBagCall = true;

                    var customItem = MapToCustomItem(jsonResult.Body);

                    Infrastructure.MessageHub.Current.PublishAsync(new AddToBagMessage(customItem));

                    result = true;
                }

                // Scroll requests only pass Y through for the host to act on.
                if (jsonResult.Name == "SCROLL_TO" && jsonResult.Body?.Y != null)
                {
                    javascriptCallbackResultObject.IsScrollToCall = true;
                    javascriptCallbackResultObject.Y = jsonResult.Body.Y;
                }
            }
            catch (Exception ex)
            {
                // silently catch exception, don't change result - indicates this was call for the initial page width
            }

            // The bool is formatted by string.Format, so the script carries 'True' or 'False'. The
            // doubled braces produce literal braces in the output.
            var resultMessage = string.Format(
                "window.postMessage({{'name': 'ADD_TO_CART_CALLBACK_RESULT','id': 'https://g3d-app.com','body':{{'success':'{0}','message': 'Added to bag','errorMessage': '','FittingService': ''}}}},\"*\")",
                result);

            javascriptCallbackResultObject.ResultMessage = resultMessage;
            javascriptCallbackResultObject.IsAddToBagSuccessful = result;

            return javascriptCallbackResultObject;
        }

        public bool ShouldGetJsonContent(string url)
        {
            // Unlike PageFinishedLoading, this compares against the decoded form with "%26" turned
            // back into "&".
            return url == CreateCallbackUrl().Replace("%26", "&");
        }

        public bool AddItemToBag(string json)
        {
            var result = false;

            try
            {
                // The JSON is expected to be a session whose Bag is published; a parse failure
                // leaves result false.
                var session = JsonConvert.DeserializeObject<Session>(json);
                Infrastructure.MessageHub.Current.PublishAsync(new AddToBagMessage(true, session.Bag));
                result = true;
            }
            catch (Exception ex)
            {
                // silently catch exception, don't change result as the session response is the initial message
            }


            return result;
        }

        public string GetGatewayUrl()
        {
            var result = string.Empty;

            if (PersonalisedItem != null)
            {
                var callBackUrl = CreateCallbackUrl();
                // Only fulfillers "CG" and "M" build a URL. For any other value the result stays
                // empty, and the final replacements have nothing to act on.
                switch (PersonalisedItem?.DDFulfiller)
                {
                    case "CG":
                    case "M":
                        // Fulfilment type "P" with gift theme "1", or an empty type on a
                        // personalised item with theme "1", selects the real-time gifts template.
                        if ((PersonalisedItem.PersonalisedGiftTheme == "1" && PersonalisedItem.FulfilmentType == "P") ||
                          (PersonalisedItem.FulfilmentType == string.Empty && PersonalisedItem.IsPersonalised == "Y" && PersonalisedItem.PersonalisedGiftTheme == "1"))
                        {
                            result = clientSession.ContentConfig.PersonalisedGiftsRealTimeUrl;

                            // Placeholders are filled in order. RANDOM takes the first 13
                            // characters of a new GUID string, which is 8 hex digits, a dash and 4
                            // more. Removing "amp;" turns any "&amp;" in the template into "&".
                            result = result.Replace("[[[SITEURL]]]", App.Current.BaseUrl)
                                            .Replace("[[[RANDOM]]]", Guid.NewGuid().ToString().Substring(0, 13))
                                            .Replace("amp;", string.Empty)
                                            .Replace("[[[CALLBACKURL]]]", callBackUrl);
                        }

                        if (PersonalisedItem.PersonalisedGiftTheme == "0" && PersonalisedItem.FulfilmentType == "P")
                        {
                            result = clientSession.ContentConfig.PersonalisedGiftsCustomGatewayUrl;
                            // The custom gift gateway gets extra query parameters appended after
                            // the callback is filled in. Spaces in the description become "%20",
                            // so "Gift Mug" is sent as "Gift%20Mug".
                            result = result
                                .Replace("[[[CALLBACKURL]]]", callBackUrl)
                                + $"&meo=http://shop.example&mei={Guid.NewGuid().ToString().Substring(0, 13)}" +
                                $"&price={PersonalisedItem.ItemPrice}&name={PersonalisedItem.ItemDescription.Replace(" ", "%20")}";
                        }

                        // Made-to-measure items (type "M") use the curtains and blinds template
                        // with the same replacements as the real-time one.
                        if (PersonalisedItem.FulfilmentType == "M")
                        {
                            result = clientSession.ContentConfig.M2MCurtainsAndBlindsCustomGatewayUrl;

                            result = result.Replace("[[[SITEURL]]]", App.Current.BaseUrl)
                                .Replace("[[[RANDOM]]]", Guid.NewGuid().ToString().Substring(0, 13))
                                .Replace("amp;", string.Empty)
                                .Replace("[[[CALLBACKURL]]]", callBackUrl);
                        }

                        break;
                }
            }

            // These run whichever branch was taken; the item id has its dashes removed, as in the
            // callback URL.
            result = result.Replace("[[[ITEMID]]]", PersonalisedItem?.ItemNumber.RemoveDashesInItemCode());
            result = result.Replace("[[[CLOSEIFRAMECALLBACK]]]", "[CloseClicked]");
            return result;
        }

        public bool ShouldRedirectToInAppTermsAndConditions(string url)
        {
            // Case-insensitive substring test; a null URL gives false.
            return url?.ToLower().Contains("terms") ?? false;
        }

        public bool ShouldRedirectToInAppPrivacy(string url)
        {
            return url?.ToLower().Contains("privacy") ?? false;
        }

        /// <summary>
        /// The raw text is searched in order for measurement, fitting and OPEN_PDF, so only the
        /// first match is handled. Measurement keeps both name and telephone, while fitting keeps
        /// only the telephone. Both then delete the summary object from the first item before the
        /// JSON is re-serialised.
        /// </summary>
        string AdditionalServices(string json, JavascriptCallbackResultObject javascriptCallbackResultObject)
        {
            var jObject = JObject.Parse(json);
            var summeryObject = (JObject)jObject.SelectToken("body.items")?.FirstOrDefault();

            if (json != null)
            {
                if (json.Contains("MeasurementService"))
                {
                    appointmentName = summeryObject?[SummaryService]?.Value<string>("Name");
                    telephone = summeryObject?[SummaryService]?.Value<string>("Telephone");
                    summeryObject?.Property(SummaryService)?.Remove();

                    javascriptCallbackResultObject.IsMeasurement = true;
                }
                else if (json.Contains("FittingService"))
                {
                    telephone = summeryObject?[SummaryService]?.Value<string>("Telephone");
                    summeryObject?.Property(SummaryService)?.Remove();

                    javascriptCallbackResultObject.IsFitting = true;

                }
                else if (json.Contains("OPEN_PDF"))
                {
                    // The PDF address is read from body.url of the posted message.
                    MadeToMeasurePDFurl = (string)jObject["body"]["url"];
                    javascriptCallbackResultObject.IsOpenPDF = true;
                }
            }

            return jObject.ToString();
        }

        /// <summary>
        /// Only the first posted item is used; with no items an empty model is returned. Chain and
        /// option come from PersonalisedItem, and the rest comes from the posted item.
        /// </summary>
        CustomItemModel MapToCustomItem(Body body)
        {
            var customItemModel = new CustomItemModel();

            var customItem = body.Items.ElementAtOrDefault(0);

            if (customItem != null)
            {
                customItemModel.Chain = PersonalisedItem?.Chain;
                customItemModel.Option = PersonalisedItem?.OptionNumber;
                customItemModel.ImageUrl = customItem.ThumbnailUrl;
                customItemModel.ItemId = customItem.Sku;
                customItemModel.ItemType = customItem.ProductType;
                // The double unit price is cast to decimal for the bag model.
                customItemModel.Price = (decimal)customItem.Pricing.Unit;
                customItemModel.PrintJobRef = customItem.Ref;
                customItemModel.Qty = customItem.Quantity;

                if(customItem.ProductType != "FittingService" ||
                    customItem.ProductType != "MeasurementService")
                {
                    // Each summary entry maps Name to Field and Value to Value; a null Summary
                    // leaves the model's Summary null.
                    customItemModel.Summary = customItem.Summary?.Select(s => new CustomItemField
                    {
                        Field = s.Name,
                        Value = s.Value
                    }).ToList();
                }               
            }

            return customItemModel;
        }

        string CreateCallbackUrl()
        {
            // The dash-free item number is used for both itemid and articletarget below.
            string itemId = PersonalisedItem?.ItemNumber.RemoveDashesInItemCode();

            // The order-service address is used as is, then every "&" becomes
            // "%26" so the whole URL can sit inside the gateway URL as one parameter.
            return (clientSession.orderService.BaseAddress.ToString()
                    + clientSession.CurrentSession.VisitorId + "/" + clientSession.CurrentSession.SessionId + "/UpdatePersonalisedItem"
                    + "?itemid=" + itemId + "&articletarget=" + itemId + "&option=" + PersonalisedItem.OptionNumber
                        + "&chain=" + PersonalisedItem.Chain
                        + "&ispersonalised=Y"
                        + "&personalisedgifttheme=" + PersonalisedItem.PersonalisedGiftTheme)
                    .Replace("&", "%26");
        }
    }

    /// <summary>
    /// Flags and the reply script that JavascriptCallback hands back to the web view host.
    /// </summary>
    public class JavascriptCallbackResultObject
    {
        public bool IsAddToBagCall { get; set; }
        public bool IsAddToBagSuccessful { get; set; }
        public bool IsFitting { get; set; }
        public bool IsOpenPDF { get; set; }
        public bool IsMeasurement { get; set; }
        public bool IsScrollToCall { get; set; }
        public string ResultMessage { get; set; }
        public string ItemCode { get; set; }
        public int Y { get; set; }

    }

    /// <summary>
    /// Shape of a posted gateway message, deserialised by Newtonsoft, which matches these property
    /// names to the JSON keys without regard to case.
    /// </summary>
    public class RootObject
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public Body Body { get; set; }
    }

    public class Body
    {
        /// <summary>
        /// Only meaningful for SCROLL_TO messages.
        /// </summary>
        public int Y { get; set; }
        public List<Item> Items { get; set; }
    }

    public class Item
    {
        /// <summary>
        /// The gateway sends snake_case keys for these two fields, so they are mapped explicitly.
        /// </summary>
        [JsonProperty("thumbnail_url")]
        public string ThumbnailUrl { get; set; }

        [JsonProperty("product_type")]
        public string ProductType { get; set; }
        public string Ref { get; set; }
        public string Type { get; set; }
        public string Sku { get; set; }
        public Int32 Quantity { get; set; }
        public string AppointmentName { get; set; }
        public string Telephone { get; set; }
        public List<Summary> Summary { get; set; }
        public Pricing Pricing { get; set; }
    }

    public class Pricing
    {
        public double Unit { get; set; }
        public double Total { get; set; }
    }

    public class Summary
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
