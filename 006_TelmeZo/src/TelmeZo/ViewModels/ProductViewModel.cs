/*
 * Product view model whose InitAsync override starts an empty task on the default factory, so
 * initialisation finishes without doing any work.
 */
using System.Threading.Tasks;


namespace TelmeZo.ViewModels
{
    public class ProductViewModel : BaseViewModel
    {

        public override Task InitAsync()
        {
            return Task.Factory.StartNew(() =>
            {

            });
        }

        public ProductViewModel()
        {
        }
    }
}
