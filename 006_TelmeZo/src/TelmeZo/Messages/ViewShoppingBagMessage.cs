/*
 * Carries an optional bag item and a branch-link flag, with three constructors: one sets Item, one
 * sets neither, and one sets only IsFromBranchLink. Item is null unless the first is used.
 */
using TinyMessenger;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Messages
{
    public class ViewShoppingBagMessage : ITinyMessage
    {
        public MobileShoppingBagItem Item;
        public object Sender { get; private set; }
        public bool IsFromBranchLink;

        public ViewShoppingBagMessage(MobileShoppingBagItem itemToScrollTo)
        {
            Item = itemToScrollTo;
        }
        public ViewShoppingBagMessage()
        {
            Item = null;
        }

        public ViewShoppingBagMessage(bool branchLink)
        {
            IsFromBranchLink = branchLink;
            Item = null;
        }
    }
}
