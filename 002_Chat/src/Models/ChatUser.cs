/*
 * Identity and context of the person chatting: reference ID, name, email, reason and postcode,
 * plus internal order details, account number and items. The three constructors give different
 * defaults. Only the parameterless one creates itemsToAction. Only the other two set IsMobileApp
 * to true and fill ReferenceID.
 */
using System;
using System.Collections.Generic;

namespace Chat.Models
{
    public class ChatUser
    {
        public string ReferenceID { get; set; }
        public string FullName { get; set; }
        public string EmailAddress { get; set; }
        public bool IsWelvalinAccountHolder { get; set; }
        public int ReasonID { get; set; }
        public ChatReason ChatReason { get; set; }
        public string PostCode { get; set; }
        public bool IsMobileApp { get; set; }
        internal OrderSearchResult OrderDetails {get;set;}
        internal string AccountNumber { get; set; }
        internal List<ItemDetail> itemsToAction { get; set; }

        /// <summary>
        /// The only constructor that creates itemsToAction; the other two leave it null.
        /// </summary>
        public ChatUser() { itemsToAction = new List<ItemDetail>(); }
        public ChatUser(string refId, string email, string fullName, int reasonId, ChatReason chatReason)
        {
            // A null or empty refId is replaced by Guid.Empty's text, so ReferenceID is never null
            // or empty after this constructor.
            this.ReferenceID = string.IsNullOrEmpty(refId) ? Guid.Empty.ToString() : refId;
            this.EmailAddress = email;
            this.FullName = fullName;
            this.ReasonID = reasonId;
            this.ChatReason = chatReason;
            this.IsMobileApp = true;
        }

        /// <summary>
        /// Leaves ReasonID at 0 and ChatReason null.
        /// </summary>
        public ChatUser(string email, string fullName)
        {
            this.ReferenceID = Guid.Empty.ToString();
            this.EmailAddress = email;
            this.FullName = fullName;
            this.IsMobileApp = true;
        }
    }
}
