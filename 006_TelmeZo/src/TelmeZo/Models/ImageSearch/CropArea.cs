/*
 * Computes the geometry of a rectangular crop overlay in float coordinates. StartCroppingOverlay
 * sizes CropAreaCoords from a frame, and SetUpCroppingArea derives two cut-out bands from it.
 * ShouldRedraw compares FirstPoint with SecondPoint, turns negative CropAreaCoords sizes positive
 * and, when IsDrawable passes after a leftward or upward drag, moves CollisionRect.
 * CroppingAreaCreation then reads CollisionRect to build four L-shaped corner marks just outside
 * it, plus thin edge strips and a central area as hit rectangles. CropAreaCoords must be set
 * before the cut-out, IsDrawable and ShouldRedraw calls, and CollisionRect before
 * CroppingAreaCreation. CoordinatePoint and CoordinateRectangle are the mutable holders used
 * throughout.
 */
using System;
using System.Collections.Generic;

namespace TelmeZo.Models.ImageSearch
{
    public class CropArea
    {
        /// <summary>
        /// Arm length of each corner mark along X and Y. CroppingAreaCreation also shortens every
        /// edge strip by this much at each end.
        /// </summary>
        public int ArrowWidth = 30;
        public int ArrowHeight = 30;

        /// <summary>
        /// CroppingAreaCreation replaces this list on every call and fills it in the order top,
        /// right, bottom, left, central.
        /// </summary>
        public List<CoordinateRectangle> collisionsRectangles { get; set; }

        /// <summary>
        /// When the drag runs left or up, ShouldRedraw expects the matching size here to be
        /// negative and replaces it in place with its absolute value.
        /// </summary>
        public CoordinateRectangle CropAreaCoords { get; set; }

        public CoordinateRectangle OverlayArea { get; set; }

        public float[] CropHorizontal { get; set; }
        public float[] CropVertical { get; set; }

        public float OverlayCenterX { get; set; }
        public float OverlayCenterY { get; set; }

        /// <summary>
        /// Start and end of a drag; ShouldRedraw compares them to decide which way the area was
        /// drawn and where its top-left lies.
        /// </summary>
        public CoordinatePoint FirstPoint { get; set; }

        public CoordinatePoint SecondPoint { get; set; }

        /// <summary>
        /// GenerateCutOuts replaces this with a new two-element list.
        /// </summary>
        public List<CoordinateRectangle> CutOuts { get; set; }

        /// <summary>
        /// Thickness of the corner marks, which sit this far outside CollisionRect. The edge strips
        /// use a literal 5 rather than this field.
        /// </summary>
        private int ArrowMargin = 5;

        public int OriginCropWidth = 174;
        public int OriginCropHeight = 192;

        /// <summary>
        /// Rectangle that the overlay is built around. ShouldRedraw assigns it only for leftward or
        /// upward drags.
        /// </summary>
        public CoordinateRectangle CollisionRect { get; set; }

        /// <summary>
        /// Reads only the X coordinates, so the Y values of both points do not affect the result.
        /// </summary>
        private float CalculateWidthGap(CoordinatePoint start, CoordinatePoint end)
        {
            return end.X - start.X;
        }

        /// <summary>
        /// Reads only the Y coordinates, so the X values of both points do not affect the result.
        /// </summary>
        private float CalculateHeightGap(CoordinatePoint start, CoordinatePoint end)
        {
            return end.Y - start.Y;
        }

        /// <summary>
        /// Returns four L-shaped outlines around CollisionRect, clockwise from top-left, and fills
        /// collisionsRectangles. The hit rectangles are: 5-thick strips just above, right of, below
        /// and left of the rectangle, with horizontal strips W-2*ArrowWidth long and vertical ones
        /// H-2*ArrowHeight long; and the rectangle itself. Example with CollisionRect at (20,20),
        /// 174x192: the top-left mark runs (15,15), (50,15), (50,20), (20,20), (20,50), (15,50),
        /// back to (15,15). The top strip starts at (50,15) and is 114x5. The left strip starts at
        /// (15,50) and is 5x132.
        /// </summary>
        public List<List<CoordinatePoint>> CroppingAreaCreation()
        {
            collisionsRectangles = new List<CoordinateRectangle>();
            var overlayCorners = new List<List<CoordinatePoint>>();

            var firstOverlayRectPoints = new List<CoordinatePoint>();

            firstOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X - ArrowMargin, CollisionRect.Origin.Y - ArrowMargin));
            firstOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X + ArrowWidth, CollisionRect.Origin.Y - ArrowMargin));
            firstOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X + ArrowWidth, CollisionRect.Origin.Y));
            firstOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X, CollisionRect.Origin.Y));
            firstOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X, CollisionRect.Origin.Y + ArrowHeight));
            firstOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X - ArrowMargin, CollisionRect.Origin.Y + ArrowHeight));
            firstOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X - ArrowMargin, CollisionRect.Origin.Y - ArrowMargin));
            overlayCorners.Add(firstOverlayRectPoints);

            //Top Rect Area
            collisionsRectangles.Add(
            new CoordinateRectangle(new CoordinatePoint(CollisionRect.Origin.X + ArrowWidth, CollisionRect.Origin.Y - ArrowMargin), CalculateWidthGap(new CoordinatePoint(CollisionRect.Origin.X + ArrowWidth, CollisionRect.Origin.Y - ArrowMargin), new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth - ArrowWidth, CollisionRect.Origin.Y - ArrowMargin)), 5));


            // Top-right mark, the mirror of the first, reaching ArrowMargin past the right edge
            // and closing on its first point.
            var secondOverlayRectPoints = new List<CoordinatePoint>();
            secondOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth - ArrowWidth, CollisionRect.Origin.Y - ArrowMargin));
            secondOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth + ArrowMargin, CollisionRect.Origin.Y - ArrowMargin));
            secondOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth + ArrowMargin, CollisionRect.Origin.Y + ArrowHeight));
            secondOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth, CollisionRect.Origin.Y + ArrowHeight));
            secondOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth, CollisionRect.Origin.Y));
            secondOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth - ArrowWidth, CollisionRect.Origin.Y));
            secondOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth - ArrowWidth, CollisionRect.Origin.Y - ArrowMargin));
            overlayCorners.Add(secondOverlayRectPoints);

            //Right Rect Area 1
            collisionsRectangles.Add(
                new CoordinateRectangle(new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth, CollisionRect.Origin.Y + ArrowHeight), 5, CalculateHeightGap(new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth, CollisionRect.Origin.Y + ArrowHeight), new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth + ArrowMargin, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight - ArrowHeight))));

            // Bottom-right mark. Unlike the first two, this list and the next hold seven distinct
            // vertices, so the L is complete only with the closing edge back to the first point.
            var thirdOverlayRects = new List<CoordinatePoint>();
            thirdOverlayRects.Add(new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth + ArrowMargin, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight));
            thirdOverlayRects.Add(new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth + ArrowMargin, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight - ArrowHeight));
            thirdOverlayRects.Add(new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight - ArrowHeight));
            thirdOverlayRects.Add(new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight));
            thirdOverlayRects.Add(new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth - ArrowWidth, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight));
            thirdOverlayRects.Add(new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth - ArrowWidth, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight + ArrowMargin));
            thirdOverlayRects.Add(new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth + ArrowMargin, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight + ArrowMargin));
            overlayCorners.Add(thirdOverlayRects);

            //Bottom Rect Area
            collisionsRectangles.Add(
            new CoordinateRectangle(new CoordinatePoint(CollisionRect.Origin.X + ArrowWidth, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight), CalculateWidthGap(new CoordinatePoint(CollisionRect.Origin.X + ArrowWidth, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight), new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth - ArrowWidth, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight + ArrowMargin)), 5));

            // Bottom-left mark, starting on the outer bottom edge at the rectangle's left X.
            var fourthOverlayRectPoints = new List<CoordinatePoint>();
            fourthOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight + ArrowMargin));
            fourthOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X + ArrowWidth, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight + ArrowMargin));
            fourthOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X + ArrowWidth, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight));
            fourthOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight));
            fourthOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight - ArrowHeight));
            fourthOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X - ArrowMargin, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight - ArrowHeight));
            fourthOverlayRectPoints.Add(new CoordinatePoint(CollisionRect.Origin.X - ArrowMargin, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight + ArrowMargin));
            overlayCorners.Add(fourthOverlayRectPoints);

            //Left Rect Area
            collisionsRectangles.Add(
                new CoordinateRectangle(new CoordinatePoint(CollisionRect.Origin.X - ArrowMargin, CollisionRect.Origin.Y + ArrowHeight), 5, CalculateHeightGap(new CoordinatePoint(CollisionRect.Origin.X - ArrowMargin, CollisionRect.Origin.Y + ArrowHeight), new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth + ArrowMargin, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight - ArrowHeight))));

            //Central Rect Area
            collisionsRectangles.Add(
                new CoordinateRectangle(new CoordinatePoint(CollisionRect.Origin.X, CollisionRect.Origin.Y), CalculateWidthGap(new CoordinatePoint(CollisionRect.Origin.X, CollisionRect.Origin.Y), new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight)), CalculateHeightGap(new CoordinatePoint(CollisionRect.Origin.X, CollisionRect.Origin.Y), new CoordinatePoint(CollisionRect.Origin.X + CollisionRect.CoordinateWidth, CollisionRect.Origin.Y + CollisionRect.CoordinateHeight))));

            // Only the outlines are returned; callers read the hit rectangles from
            // collisionsRectangles.
            return overlayCorners;
        }

        /// <summary>
        /// Only delegates to GenerateCutOuts, so CropAreaCoords must already be set.
        /// </summary>
        public void SetUpCroppingArea()
        {
            GenerateCutOuts();
        }

        /// <summary>
        /// Two bands whose union is CropAreaCoords minus a 30x30 square at its top-left: one drops
        /// the left 30 columns, the other the top 30 rows. Example: origin (20,20), 174x192 gives
        /// (50,20) 144x192 and (20,50) 174x162.
        /// </summary>
        public void GenerateCutOuts()
        {
            CutOuts = new List<CoordinateRectangle>();
            CutOuts.Add(new CoordinateRectangle(new CoordinatePoint(CropAreaCoords.Origin.X + 30, CropAreaCoords.Origin.Y), CropAreaCoords.CoordinateWidth - 30, CropAreaCoords.CoordinateHeight));
            CutOuts.Add(new CoordinateRectangle(new CoordinatePoint(CropAreaCoords.Origin.X, CropAreaCoords.Origin.Y + 30), CropAreaCoords.CoordinateWidth, CropAreaCoords.CoordinateHeight - 30));
        }

        /// <summary>
        /// True only when both sides exceed 40. Exactly 40, or any negative size, fails, which is
        /// why ShouldRedraw takes absolute values before calling this.
        /// </summary>
        public bool IsDrawable()
        {
            if (CropAreaCoords.CoordinateWidth <= 40)
            {
                return false;
            }

            if (CropAreaCoords.CoordinateHeight <= 40)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Places CropAreaCoords at (20,20) inside the frame, leaving 20 on the left and right, and
        /// 80 below when isnew is true or 20 otherwise. Example: a 400x600 frame gives 360x500 when
        /// new and 360x560 otherwise. A frame 40 or less wide yields a width of zero or below,
        /// which IsDrawable rejects.
        /// </summary>
        public void StartCroppingOverlay(CoordinateRectangle overlayframe, bool isnew)
        {
            if (isnew == true)
            {
                CropAreaCoords = new CoordinateRectangle(new CoordinatePoint(20, 20), overlayframe.CoordinateWidth - 40, overlayframe.CoordinateHeight - 100);
            }
            else
            {
                CropAreaCoords = new CoordinateRectangle(new CoordinatePoint(20, 20), overlayframe.CoordinateWidth - 40, overlayframe.CoordinateHeight - 40);
            }
        }

        /// <summary>
        /// Returns false when the area can be drawn and true otherwise, choosing a branch by drag
        /// direction. A right-and-down drag only checks IsDrawable and leaves CollisionRect
        /// untouched. Each other direction requires the size on every reversed axis to be negative,
        /// flips it in place, and on success sets CollisionRect at the top-left of the two points.
        /// Example: FirstPoint (200,50), SecondPoint (100,150), width -100, height 100 becomes
        /// width 100, with CollisionRect at (100,50) 100x100, and returns false.
        /// </summary>
        public bool ShouldRedraw()
        {
            if (FirstPoint.X <= SecondPoint.X && FirstPoint.Y <= SecondPoint.Y)
            {
                return IsDrawable() ? false : true;
            }
            else if (FirstPoint.X > SecondPoint.X && FirstPoint.Y <= SecondPoint.Y)
            {
                // A leftward drag whose width is already zero or positive returns true with
                // nothing changed; the two branches below follow the same rule for height.
                if (CropAreaCoords.CoordinateWidth < 0)
                {
                    CropAreaCoords.CoordinateWidth = Math.Abs(CropAreaCoords.CoordinateWidth);
                    if (IsDrawable())
                    {
                        CollisionRect = new CoordinateRectangle(new CoordinatePoint(SecondPoint.X, FirstPoint.Y), CropAreaCoords.CoordinateWidth, CropAreaCoords.CoordinateHeight);
                        return false;
                    }
                    return true;
                }
                return true;
            }
            else if (FirstPoint.X <= SecondPoint.X && FirstPoint.Y > SecondPoint.Y)
            {
                if (CropAreaCoords.CoordinateHeight < 0)
                {
                    CropAreaCoords.CoordinateHeight = Math.Abs(CropAreaCoords.CoordinateHeight);
                    if (IsDrawable())
                    {
                        CollisionRect = new CoordinateRectangle(new CoordinatePoint(FirstPoint.X, SecondPoint.Y), CropAreaCoords.CoordinateWidth, CropAreaCoords.CoordinateHeight);
                        return false;
                    }
                    return true;
                }
                return true;
            }
            else if (FirstPoint.X > SecondPoint.X && FirstPoint.Y > SecondPoint.Y)
            {
                if (CropAreaCoords.CoordinateHeight < 0 && CropAreaCoords.CoordinateWidth < 0)
                {
                    CropAreaCoords.CoordinateHeight = Math.Abs(CropAreaCoords.CoordinateHeight);
                    CropAreaCoords.CoordinateWidth = Math.Abs(CropAreaCoords.CoordinateWidth);
                    if (IsDrawable())
                    {
                        CollisionRect = new CoordinateRectangle(new CoordinatePoint(SecondPoint.X, SecondPoint.Y), CropAreaCoords.CoordinateWidth, CropAreaCoords.CoordinateHeight);
                        return false;
                    }
                    return true;
                }
                return true;
            }

            // Reached only when a comparison above is false both ways, as happens with a NaN
            // coordinate.
            return true;
        }
    }

    /// <summary>
    /// Mutable float pair; CoordinateRectangle builds new instances of it for its corners.
    /// </summary>
    public class CoordinatePoint
    {
        public float X { get; set; }
        public float Y { get; set; }

        public CoordinatePoint(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>
    /// TopLeft to BottomRight are computed once in the constructor. Setting Origin, CoordinateWidth
    /// or CoordinateHeight later, as ShouldRedraw does, leaves the corners where they were.
    /// </summary>
    public class CoordinateRectangle
    {
        public CoordinatePoint Origin { get; set; }

        public float CoordinateWidth { get; set; }
        public float CoordinateHeight { get; set; }

        public CoordinatePoint TopLeft { get; set; }
        public CoordinatePoint TopRight { get; set; }
        public CoordinatePoint BottomLeft { get; set; }
        public CoordinatePoint BottomRight { get; set; }

        /// <summary>
        /// Sizes are kept as given, so a negative width puts TopRight to the left of TopLeft.
        /// </summary>
        public CoordinateRectangle(CoordinatePoint origin, float coordinateWidth, float coordinateHeight)
        {
            Origin = origin;
            CoordinateWidth = coordinateWidth;
            CoordinateHeight = coordinateHeight;

            TopLeft = new CoordinatePoint(Origin.X, Origin.Y);
            TopRight = new CoordinatePoint(Origin.X + CoordinateWidth, Origin.Y);
            BottomLeft = new CoordinatePoint(Origin.X, Origin.Y + CoordinateHeight);
            BottomRight = new CoordinatePoint(Origin.X + CoordinateWidth, Origin.Y + CoordinateHeight);
        }
    }
}
