using System.Drawing;
using TelmeZo.Models;

namespace NorviVio.Fragments.VerticalSpreads
{
    /// <summary>
    /// Receives taps on a spread, grid selections and requests to move to the welvalin department.
    /// </summary>
    public interface ISpreadTouchListener
    {
        void SpreadTouchedAtCoordinates(NavigationPage navPage, int x, int y, Rectangle rectangle);
        void GridItemSelected(int position);
        void WelvalinDepartmentSelected();
    }
}
