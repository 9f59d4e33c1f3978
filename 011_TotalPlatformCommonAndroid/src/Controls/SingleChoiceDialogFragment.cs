/*
 * A dialog fragment that shows a single-choice list. The row the user taps is recorded as they go,
 * and the choice is reported only when the positive button is pressed. HandleSingleChoiceClick
 * keeps selectedChoicePosition up to date. The positive button raises ChoiceSelected with that
 * position, and the negative button raises CancelSelected. Items, context, title and labels all
 * come from the constructor and are read in OnCreateDialog.
 */
using System;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;

namespace TotalPlatformCommon.Android.Controls
{
    public class SingleChoiceDialogFragment : DialogFragment
    {
        public event EventHandler<int> ChoiceSelected;
        public event EventHandler CancelSelected;
        public delegate void ChoiceFunction(int choice);

        private string[] choiceItems;
        private Context context;
        private string title;
        private string positiveLabel;
        private string negativeLabel;
        /// <summary>
        /// The row checked when the dialog opens. Null means row 0 is checked.
        /// </summary>
        int? defaultSelectedChoice;
        /// <summary>
        /// Starts at the preselected row, or 0. Pressing the positive button without tapping
        /// anything therefore reports the row shown as checked.
        /// </summary>
        int selectedChoicePosition;

        public SingleChoiceDialogFragment(string[] choiceItems, Context context, int? selectedChoice = null, string dialogTitle = null, string dialoguePositive = null, string dialogueNegative = null)
        {
            this.choiceItems = choiceItems;
            this.context = context;
            this.title = dialogTitle;
            this.defaultSelectedChoice = selectedChoice;
            this.selectedChoicePosition = selectedChoice.HasValue ? selectedChoice.Value : 0;
            this.positiveLabel = dialoguePositive;
            this.negativeLabel = dialogueNegative;
        }
        public SingleChoiceDialogFragment()
        {
        }

        public override global::Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var builder = new AlertDialog.Builder(context);
            // The title is set only when one was given; otherwise the dialog has no title.
            if (title != null)
            {
                builder.SetTitle(title)
                    .SetSingleChoiceItems(choiceItems, defaultSelectedChoice.HasValue ? defaultSelectedChoice.Value : 0, HandleSingleChoiceClick);
            }
            else
            {
                builder.SetSingleChoiceItems(choiceItems, defaultSelectedChoice.HasValue ? defaultSelectedChoice.Value : 0, HandleSingleChoiceClick);
            }
            // The custom labels are used only when both are given. If just one is supplied, both
            // buttons fall back to the defaults.
            if (negativeLabel != null && positiveLabel != null)
            {
                builder.SetPositiveButton(positiveLabel, (sender, e) => {
                    ChoiceSelected(this, selectedChoicePosition);
                });
                builder.SetNegativeButton(negativeLabel, (sender, e) => {
                    // No event args are passed, and nothing happens if no handler is attached.
                    CancelSelected?.Invoke(this, null);
                });
            }
            else
            {
                //Defaults
                builder.SetPositiveButton("OK", (sender, e) => {
                    ChoiceSelected(this, selectedChoicePosition);
                });
                builder.SetNegativeButton("CANCEL", (sender, e) => {
                    CancelSelected?.Invoke(this, null);
                });
            }
            // This only builds the dialog; showing and dismissing it are left to DialogFragment.
            var dialog = builder.Create();

            return dialog;
        }

        /// <summary>
        /// e.Which is the index of the tapped row. Tapping only records it; no event is raised
        /// until the positive button is pressed.
        /// </summary>
        private void HandleSingleChoiceClick(object sender, global::Android.Content.DialogClickEventArgs e)
        {
            selectedChoicePosition = e.Which;
        }
    }
}
