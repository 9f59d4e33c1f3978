/*
 * Hands an implementer the callbacks for shopping-bag item actions: remove, update, open the
 * product page, edit click and save for later.
 */
using System;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared.ViewModels;
using TelmeZo.ViewModels;

namespace TotalPlatformCommon.Android.Views.Interfaces
{
    public interface IBagMethodDelegate
    {
        /// <summary>
        /// Remove, update and save-for-later are Func delegates returning Task, so they can be
        /// awaited; navigation and edit click are synchronous Action delegates.
        /// </summary>
        void InitFunctions( Func<
            ShoppingBagItemViewModel,
            Task> viewHolderAction_removeFromBag, Func<
                ShoppingBagItemViewModel,
                int?,
                string,
                Task> viewHolderAction_updateItem, Action<
                    ShoppingBagItemViewModel> viewHolderAction_navigateToProductPage, Action<
                        int> viewHolderAction_itemEditClicked, Func<
                            ShoppingBagItemViewModel,
                            int?,
                            Task> viewHolderAction_SaveForLaterClicked);
    }


}
