/*
 * A view model whose only state is the Url string it exposes.
 */
using TelmeZo.Messages;
using TinyMessenger;

namespace TelmeZo.ViewModels
{
    public class InternalWebViewModel : BaseViewModel
    {
        public string Url { get; set; }
        public InternalWebViewModel()
        {

        }
    }
}
