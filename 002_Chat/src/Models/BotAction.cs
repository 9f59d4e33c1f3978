/*
 * Describes what a bot message can ask for: a type string, routing fields such as workgroup, a set
 * of flags, and optional choice payloads. The payloads are options, pillButtons, OrderList and
 * NearestStores, which ChatMessageHelper tests for.
 */
using System;
using System.Collections.Generic;

namespace Chat.Models
{
    public class BotAction
    {
        public string type { get; set; }
        public bool idv { get; set; }
        public string workgroup { get; set; }
        public bool isClientAction { get; set; }
        public string src { get; set; }
        public List<string> options { get; set; }
        public Object style { get; set; }
        public bool isDisconnect { get; set; }
        /// <summary>
        /// Nullable, so "not sent" stays distinct from false.
        /// </summary>
        public bool? isDefaultWorkgroup { get; set; }
        public string typeFor { get; set; }
        public List<PillButton> pillButtons { get; set; }
        public List<OrderList> OrderList { get; set; }
        public bool isOrderMissing { get; set; }
        public bool isReCheckItems { get; set; }
        public bool preIDVCollection { get; set; }
        public NearestStoreResult NearestStores { get; set; }

        public BotAction()
        {
            this.isClientAction = false;
        }
    }
}
