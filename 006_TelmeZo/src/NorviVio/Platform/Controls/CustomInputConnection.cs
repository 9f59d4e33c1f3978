using Android.Views;
using Android.Views.InputMethods;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// Input connection of an EditTextWithCustomFont that turns the keyboard's Enter key into the
    /// field's editor action (e.g. Done), for keyboards that send Enter as a key press instead of
    /// performing the action.
    /// </summary>
    public class CustomInputConnection : InputConnectionWrapper
    {
        private readonly EditTextWithCustomFont editText;

        public CustomInputConnection(IInputConnection target, bool mutable, EditTextWithCustomFont editText)
            : base(target, mutable)
        {
            this.editText = editText;
        }

        public override bool SendKeyEvent(KeyEvent e)
        {
            if (e.KeyCode == Keycode.Enter)
            {
                // Acts once, on release, like the keyboard's action button.
                if (e.Action == KeyEventActions.Up)
                {
                    editText.OnEditorAction(editText.ImeOptions & ImeAction.ImeMaskAction);
                }
                return true;
            }

            return base.SendKeyEvent(e);
        }
    }
}
