/*
 * Web view callbacks: page load start and finish, an async JavaScript message handler, JSON bag
 * additions, Android file chooser requests, and a per-URL JSON decision.
 */
using Android.Webkit;
using System.Threading.Tasks;

namespace NorviVio.Fragments.PersonalisedItem
{
    public interface IPersonalisedItemWebListener
    {
        void PageStartedLoading();
        void PageFinishedLoading(string url);
        Task MadeToMeasureJavascriptCallback(string message);
        void AddItemToBag(string json);
        void OnShowFileChooser(IValueCallback filePathCallback);

        bool ShouldGetJsonContent(string url);
    }
}
