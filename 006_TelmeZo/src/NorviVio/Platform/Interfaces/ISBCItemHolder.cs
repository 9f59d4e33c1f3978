/*
 * View holders implementing this refresh their UI from an ISBCBaseItem.
 */
using TelmeZo.Services.Interfaces;

namespace NorviVio.Platform.Interfaces
{
    public interface ISBCItemHolder
    {
        void UpdateUI(ISBCBaseItem item);
    }
}
