/*
 * Exposes analytics calls to JavaScript running in an Android WebView, through methods exported
 * under fixed names. LogEvent turns its event arguments into a dictionary, dropping any pair whose
 * key or value is empty or the text "undefined", and hands it with the command to the analytics
 * service resolved once in the constructor. Push lets the service interpret a JSON payload first.
 * The last method forwards a push identifier as a customer reference.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Runtime;
using Android.Webkit;
using Java.Interop;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;

namespace NorviVio {
	public class AnalyticsWebInterface : Java.Lang.Object {
		Context context;
		IAnalyticsService _analyticsService;

		public AnalyticsWebInterface(Context context) {
			this.context = context;
			_analyticsService = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<IAnalyticsService>();
		}
		
		/// <summary>
		/// Rejects null, empty and the literal "undefined" on either side, so a pair is kept only
		/// when both its key and its value are usable.
		/// </summary>
		private bool IsValidDictonaryItem(string key, string value) {
			return !(string.IsNullOrEmpty(key) || key == "undefined" || string.IsNullOrEmpty(value) || value == "undefined");
		}

		[JavascriptInterface]
        [Export("logEvent")]
        public void LogEvent(string command, string hitType, string eventCategory, string eventAction, string eventLabel, string eventValue, string fieldsObject) {
			Dictionary<dynamic, dynamic> gta_event = new Dictionary<dynamic, dynamic>();
			if(IsValidDictonaryItem("hitType", hitType)) {
				gta_event.Add("hitType", hitType);
			}
			// The category becomes the key and the action its value. If eventLabel equals
			// eventCategory or "hitType", the label entry is skipped.
			if(IsValidDictonaryItem(eventCategory, eventAction)) {
				gta_event.Add(eventCategory, eventAction);
			}

			if(IsValidDictonaryItem(eventLabel, eventValue) && !gta_event.ContainsKey(eventLabel)) {
				gta_event.Add(eventLabel, eventValue);
			}

			_analyticsService.TrackBridgeEvent(command, fieldsObject, gta_event);
		}


		[JavascriptInterface]
		[Export("push")]
		public void Push(string jsonParams) {
			// When the service reports the JSON as not processed, the raw string is still tracked
			// as a "push_event" bridge event.
			if(!_analyticsService.ProcessJsonWebResponse(jsonParams)) {
				//Log anyway
				_analyticsService.TrackBridgeEvent("push_event", jsonParams);
			}
		}

		[JavascriptInterface]
		[Export("updateFirebasePushNotificationIdentifier")]
		public void UpdateFirebasePushNotificationIdentifier(string pushNotificationIdentifier) {
			TelmeZo.Analytics.AddCustomerReference(pushNotificationIdentifier);
		}
	} 
}
