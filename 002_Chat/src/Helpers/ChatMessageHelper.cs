/*
 * Classifies a bot message by which multiple-choice payload it carries, and strips tags from text.
 * Each Is...Message check first requires IsMultipleChoiceQuestion. It then returns true only when
 * its own list exists and has at least one entry. UserMessage uses StringHtmlRemoval on outgoing
 * text.
 */
using Chat.Models;
using System;
using System.Text.RegularExpressions;

namespace Chat.Helpers
{
    public static class ChatMessageHelper
    {
        public static bool IsChatReasonsMessage(BotMessage botMessage)
        {
            // A null botMessage throws here; the ?. operators below only guard the nested members.
            if (botMessage.IsMultipleChoiceQuestion)
            {
                if (botMessage?.ChatReasons != null)
                {
                    // A reasons list with zero entries returns false, just as a missing
                    // ChatReasons does.
                    return botMessage?.ChatReasons?.ChatReason.Count > 0;
                }
            }
            return false;
        }
        public static bool IsNearestStoresMessage(BotMessage botMessage)
        {
            if (botMessage.IsMultipleChoiceQuestion)
            {
                if (botMessage?.action?.NearestStores != null)
                {
                    // NearestStoreResult creates Stores empty, so a result with no stores added
                    // still gives false.
                    return botMessage?.action?.NearestStores.Stores.Count > 0;
                }
            }
            return false;
        }


        public static bool IsOrderListMessage(BotMessage botMessage)
        {
            if (botMessage.IsMultipleChoiceQuestion)
            {
                if (botMessage?.action?.OrderList != null)
                {
                    // One order gives true even when that order's own Options list is empty or
                    // null.
                    return botMessage?.action?.OrderList.Count > 0;
                }
            }
            return false;
        }

        public static bool IsPillsMessage(BotMessage botMessage)
        {
            if (botMessage.IsMultipleChoiceQuestion)
            {
                if (botMessage?.action?.pillButtons != null)
                {
                    return botMessage?.action?.pillButtons.Count > 0;
                }
            }
            return false;
        }

        public static bool IsOptionMessage(BotMessage botMessage)
        {
            if (botMessage.IsMultipleChoiceQuestion)
            {
                if (botMessage?.action?.options != null)
                {
                    // The check counts only the list of option strings; their contents are not
                    // examined.
                    return botMessage?.action?.options.Count > 0;
                }
            }
            return false;
        }

        /// <summary>
        /// Drops everything from a "&lt;" to the welvalin "&gt;", so "&lt;b&gt;Hi&lt;/b&gt; 2 &gt; 1"
        /// becomes "Hi 2 &gt; 1". Entities are not decoded, and a null value throws
        /// ArgumentNullException.
        /// </summary>
        public static string StringHtmlRemoval(string value)
        {
            return Regex.Replace(value, @"<[^>]*>", string.Empty);
        }
    }
}
