/*
 * Models an analytics hit with event, social and timing fields, plus an optional nested
 * fieldsObject of the same type. GetDictionary flattens it into one dictionary of string values.
 * It keeps only the fields that are set and prefixes the nested fields with fo_.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Http;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using Xamarin.Forms;

namespace TelmeZo.Models
{
    public class WebAnalyticsBridgeEvent
    {
        /// <summary>
        /// GetDictionary writes literal keys equal to these names, so a renamed member keeps its
        /// old key unless the literal is changed too.
        /// </summary>
        public string command { get; set; }
        public string hitType { get; set; }
        public string eventCategory { get; set; }
        public string eventAction { get; set; }
        public string eventLabel { get; set; }
        public int eventValue { get; set; }

        public string socialNetwork { get; set; }
        public string socialAction { get; set; }
        public string socialTarget { get; set; }

        public string timingCategory { get; set; }
        public string timingVar { get; set; }
        public string timingValue { get; set; }

        /// <summary>
        /// Typed as this same class, so one hit can nest another. Only one level is flattened,
        /// because GetDictionary reads the nested object's fields and ignores that object's own
        /// fieldsObject.
        /// </summary>
        public WebAnalyticsBridgeEvent fieldsObject { get; set; }

        /// <summary>
        /// A string is added only when it is neither null nor empty, so no empty string values
        /// appear. Every key is distinct, so Add never meets a duplicate.
        /// </summary>
        public Dictionary<object, object> GetDictionary()
        {
            var dic = new Dictionary<object, object>();

            if (!string.IsNullOrEmpty(command))
            {
                dic.Add("command", command);
            }
            if (!string.IsNullOrEmpty(hitType))
            {
                dic.Add("hitType", hitType);
            }
            if (!string.IsNullOrEmpty(eventCategory))
            {
                dic.Add("eventCategory", eventCategory);
            }
            if (!string.IsNullOrEmpty(eventAction))
            {
                dic.Add("eventAction", eventAction);
            }
            if (!string.IsNullOrEmpty(eventLabel))
            {
                dic.Add("eventLabel", eventLabel);
            }
            // Only a positive eventValue is sent, as text; zero, which is the default, and
            // negatives are dropped, so a value of 0 can't be reported.
            if (eventValue > 0)
            {
                dic.Add("eventValue", eventValue.ToString());
            }

            if (!string.IsNullOrEmpty(socialNetwork))
            {
                dic.Add("socialNetwork", socialNetwork);
            }
            if (!string.IsNullOrEmpty(socialAction))
            {
                dic.Add("socialAction", socialAction);
            }
            if (!string.IsNullOrEmpty(socialTarget))
            {
                dic.Add("socialTarget", socialTarget);
            }
            if (!string.IsNullOrEmpty(timingCategory))
            {
                dic.Add("timingCategory", timingCategory);
            }
            if (!string.IsNullOrEmpty(timingVar))
            {
                dic.Add("timingVar", timingVar);
            }
            if (!string.IsNullOrEmpty(timingValue))
            {
                dic.Add("timingValue", timingValue);
            }

            // Without a nested object, the top-level entries are the whole result.
            if (fieldsObject == null)
            {
                return dic;
            }

            // Going around the iOS webview UIWebView slowness (if setting fields object directly) by setting each value os a separate destinct entry
            if (!string.IsNullOrEmpty(fieldsObject.command))
            {
                dic.Add("fo_command", fieldsObject.command);
            }
            if (!string.IsNullOrEmpty(fieldsObject.hitType))
            {
                dic.Add("fo_hitType", fieldsObject.hitType);
            }
            if (!string.IsNullOrEmpty(fieldsObject.eventCategory))
            {
                dic.Add("fo_eventCategory", fieldsObject.eventCategory);
            }
            if (!string.IsNullOrEmpty(fieldsObject.eventAction))
            {
                dic.Add("fo_eventAction", fieldsObject.eventAction);
            }
            if (!string.IsNullOrEmpty(fieldsObject.eventLabel))
            {
                dic.Add("fo_eventLabel", fieldsObject.eventLabel);
            }
            // The same positive-only rule as for the top-level value. Example: eventCategory
            // "nav", eventValue 0 and a nested eventLabel "x" give exactly two entries,
            // eventCategory and fo_eventLabel.
            if (fieldsObject.eventValue > 0)
            {
                dic.Add("fo_eventValue", fieldsObject.eventValue.ToString());
            }

            if (!string.IsNullOrEmpty(fieldsObject.socialNetwork))
            {
                dic.Add("fo_socialNetwork", fieldsObject.socialNetwork);
            }
            if (!string.IsNullOrEmpty(fieldsObject.socialAction))
            {
                dic.Add("fo_socialAction", fieldsObject.socialAction);
            }
            if (!string.IsNullOrEmpty(fieldsObject.socialTarget))
            {
                dic.Add("fo_socialTarget", fieldsObject.socialTarget);
            }
            if (!string.IsNullOrEmpty(fieldsObject.timingCategory))
            {
                dic.Add("fo_timingCategory", fieldsObject.timingCategory);
            }
            if (!string.IsNullOrEmpty(fieldsObject.timingVar))
            {
                dic.Add("fo_timingVar", fieldsObject.timingVar);
            }
            if (!string.IsNullOrEmpty(fieldsObject.timingValue))
            {
                dic.Add("fo_timingValue", fieldsObject.timingValue);
            }

            return dic;
            
        }



    }

    /// <summary>
    /// Lists the same field names as the bridge event plus nonInteraction. GetDictionary reads
    /// fieldsObject as a WebAnalyticsBridgeEvent, so these members do not reach its output.
    /// </summary>
    public class WebAnalyticsBridgeEventFieldsObject
    {
        public string timingCategory { get; set; }
        public string timingVar { get; set; }
        public string timingValue { get; set; }
        public string socialNetwork { get; set; }
        public string socialAction { get; set; }
        public string socialTarget { get; set; }
        public string eventCategory { get; set; }
        public string eventAction { get; set; }
        public string eventLabel { get; set; }
        public int eventValue { get; set; }
        public bool nonInteraction { get; set; }
        public string hitType { get; set; }
    }

}
