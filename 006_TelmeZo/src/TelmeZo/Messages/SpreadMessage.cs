using System.Drawing;
using TelmeZo.Models;
using TinyMessenger;

namespace TelmeZo.Messages
{
    /// <summary>
    /// A tap on a spread: the page shown, where it was tapped and where the spread is drawn.
    /// </summary>
    public class SpreadMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public NavigationPage NavigationPage { get; private set; }
        public Point TapPoint { get; private set; }
        public Rectangle SpreadRectangle { get; private set; }

        public SpreadMessage(NavigationPage navigationPage, Point tapPoint, Rectangle spreadRectangle)
        {
            NavigationPage = navigationPage;
            TapPoint = tapPoint;
            SpreadRectangle = spreadRectangle;
        }
    }
}
