/*
 * Adds no members; busy state, watchers and lifecycle hooks all come from BaseViewModel.
 */
namespace Chat.ViewModels
{
    public class ChatViewViewModel : BaseViewModel
    {
        public ChatViewViewModel()
        {
        }
    }
}
