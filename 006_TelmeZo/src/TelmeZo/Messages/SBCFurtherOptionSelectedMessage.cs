/*
 * Carries an SBCInfoPages value that stays at its default until the publisher sets SelectedPage.
 */
using TelmeZo.Models.SBChairs;
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class SBCFurtherOptionSelectedMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public SBCInfoPages SelectedPage { get; set; }
    }
}
