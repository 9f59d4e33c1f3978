using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;

namespace TelmeZo.Helpers
{
    public static class ImageMapHelper
    {
        public static bool WasHotspotTapped(Point touchPoint, Rectangle imagePosition, Tuple<string, string> imageMapShapesAndCoords, int imageMapCoordsWidth)
        {
            if (!imagePosition.Contains(touchPoint.X, touchPoint.Y))
            {
                return false;
            }
            else
            {
                // Calculate the offset of where the image is laid out
                // deal with it as native coords, and then scale it 

                // this represents the position of the tap relative to the image rather than the content
                Point imageTouchCoords = new Point(touchPoint.X - imagePosition.Left, touchPoint.Y - imagePosition.Top);

                string shape = imageMapShapesAndCoords.Item1;
                string originalImageMapCoords = imageMapShapesAndCoords.Item2;

                // Only the width sets the factor and it is applied to both axes, so the image must
                // be drawn at the map's aspect ratio. A 540 wide image with 1080 wide map coords
                // gives 0.5.
                var scaleFactor = ((float)imagePosition.Width / imageMapCoordsWidth) * 1.0f; //all images are to be the same size as the client so X0 Y0 100% 100%, 

                var scaledImageMapCoords = ScaleImageMapCoords(originalImageMapCoords, scaleFactor);

                // A rect uses its first two points as top-left and bottom-right. Shapes other than
                // "rect" and "poly" never match.
                if (shape == "rect")
                {

                    if (IsPointInRect(imageTouchCoords, scaledImageMapCoords[0], scaledImageMapCoords[1]))
                    {
                        return true;
                    }
                }
                else if (shape == "poly")
                {
                    if (IsPointInPolygon(imageTouchCoords, scaledImageMapCoords))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Scales the image map co-ordinates (in comma-separated format) by a given factor
        /// </summary>
        /// <returns>Array of Point structures</returns>
        /// <param name="originalCoords">Original coords</param>
        /// <param name="scaleFactor">Scale factor</param>
        public static Point[] ScaleImageMapCoords(string originalCoords, float scaleFactor)
        {
            // Expects an even count of values; an odd count throws on the missing Y. Each value
            // keeps only its first run of digits, so " 12px" reads as 12 and "-5" as 5, and a
            // value without digits throws. At 0.5, "10,21" becomes (5,10) because the cast
            // truncates.
            string[] coordsToken = originalCoords.Split(',');

            var result = new Point[coordsToken.Length / 2];
            for (int i = 0; i < coordsToken.Length; i += 2)
            {
                result[i / 2] = new Point((int)(Int32.Parse(Regex.Match(coordsToken[i], @"\d+").Value) * scaleFactor), (int)(Int32.Parse(Regex.Match(coordsToken[i + 1], @"\d+").Value) * scaleFactor));
            }
            return result;
        }

        public static Point[] GeneratePolyCoordsFromRect(Point topLeft, Point bottomRight)
        {
            return new Point[] { topLeft, new Point(bottomRight.X, topLeft.Y), bottomRight, new Point(topLeft.X, bottomRight.Y) };
        }

        public static bool IsPointInRect(Point point, Point rectTopLeft, Point rectBottomRight)
        {
            // All four edges count as inside.
            return (point.X >= rectTopLeft.X) && (point.X <= rectBottomRight.X) && (point.Y >= rectTopLeft.Y) && !(point.Y > rectBottomRight.Y);
        }

        /// <summary>
        /// Determines whether a point is inside a given polygon
        /// </summary>
        /// <returns><c>true</c> if is point in polygon the specified point polyPoints; otherwise, <c>false</c>.</returns>
        /// <param name="point">Point to test if it's within the polygon or not</param>
        /// <param name="polyPoints">An array of points which describes this polygon, needs at least 3 points to work</param>
        public static bool IsPointInPolygon(Point point, Point[] polyPoints)
        {
            if(polyPoints.Length < 3)
                return false;
            
            bool polyContainsPoint = false;
            int i = 0;
            int j = polyPoints.Length - 1;

            // Even-odd ray test: each edge crossing a horizontal ray to the right of the point
            // flips the result. The first check ensures the edge is not horizontal, so the
            // division never divides by zero; integer division truncates the crossing X.
            while(i < polyPoints.Length)
            {
                if ((polyPoints[i].Y > point.Y) != polyPoints[j].Y > point.Y && point.X < (polyPoints[j].X - polyPoints[i].X) * (point.Y - polyPoints[i].Y) / (polyPoints[j].Y - polyPoints[i].Y) + polyPoints[i].X)
                {
                    polyContainsPoint = !polyContainsPoint;
                }
                j = i++;
            }
            return  polyContainsPoint;
        }
    }
}
