/*
 * Models a crop rectangle with four L-shaped marks drawn inside its corners.
 * GenerateInitialRectangle sets CollisionRectangle from a view size; Corners returns the mark
 * outlines; CutOuts computes rectangles covering the rest of the rectangle; and the four collision
 * checks test whether a point lies near a corner. Every method except ShouldRedraw reads
 * CollisionRectangle's precomputed corner points, so it must be assigned first. Marks are 30 long
 * and 5 thick, and a corner hit allows 30 either way.
 */
using System.Collections.Generic;

namespace TelmeZo.Models.ImageSearch
{
    public class CropMark
    {
        /// <summary>
        /// Arm length of each mark along X and Y, and the width of the corner zones CutOuts leaves
        /// out.
        /// </summary>
        int CropWidth = 30;
        int CropHeight = 30;
        /// <summary>
        /// Thickness of the marks and the inset of the third cut-out.
        /// </summary>
        int CropThickness = 5;

        /// <summary>
        /// Half the side of the square around each corner in which a point counts as a hit.
        /// </summary>
        int CropCollisionAmount = 30;

        /// <summary>
        /// Used in GenerateInitialRectangle as a divisor and a multiplier: a fifth of each side
        /// becomes the margin and three fifths the size.
        /// </summary>
        int InitialCropMargin = 5;
        int InitialCropPercentage = 3;

        /// <summary>
        /// Returns the outlines in the order top-left, top-right, bottom-left, bottom-right; each
        /// repeats its first point at the end.
        /// </summary>
        public List<List<CoordinatePoint>> Corners()
        {
            return new List<List<CoordinatePoint>> { topLeftMark(), topRightMark(), bottomLeftMark(), bottomRightMark() };
        }

        public float OutWidth { get; set; }
        public float OutHeight { get; set; }

        /// <summary>
        /// Depends only on its arguments and is true when both exceed 120 strictly, so 120x500
        /// gives false.
        /// </summary>
        public bool ShouldRedraw(float width, float height)
        {
            return width > 120 && height > 120 ? true : false;
        }

        public List<CoordinateRectangle> CroppingCutOuts { get; set; }

        public CoordinateRectangle CollisionRectangle { get; set; }

        /// <summary>
        /// Three rectangles whose union is CollisionRectangle minus the four corner marks: a
        /// full-height band without the left and right 30 columns, a full-width band without the
        /// top and bottom 30 rows, and the whole rectangle inset by 5. Example: at (100,80),
        /// 300x240 this gives (130,80) 240x240, (100,110) 300x180 and (105,85) 290x230. Sides under
        /// 60 give negative sizes.
        /// </summary>
        public void CutOuts()
        {
            CroppingCutOuts = new List<CoordinateRectangle>()
            {
      new CoordinateRectangle(new CoordinatePoint(CollisionRectangle.TopLeft.X + CropWidth, CollisionRectangle.TopLeft.Y), CollisionRectangle.CoordinateWidth - CropWidth * 2, CollisionRectangle.CoordinateHeight),
      new CoordinateRectangle(new CoordinatePoint(CollisionRectangle.TopLeft.X, CollisionRectangle.TopLeft.Y + CropHeight), CollisionRectangle.CoordinateWidth, CollisionRectangle.CoordinateHeight - CropHeight * 2),
      new CoordinateRectangle(new CoordinatePoint(CollisionRectangle.TopLeft.X + CropThickness, CollisionRectangle.TopLeft.Y + CropThickness), CollisionRectangle.CoordinateWidth - CropThickness * 2, CollisionRectangle.CoordinateHeight - CropThickness * 2)
            };
        }

        /// <summary>
        /// Centres a rectangle covering three fifths of each side, with a fifth as margin all
        /// round. Example: 500x400 gives origin (100,80) and size 300x240, ending at (400,320).
        /// </summary>
        public void GenerateInitialRectangle(float width, float height)
        {
            CollisionRectangle = new CoordinateRectangle(new CoordinatePoint(width / InitialCropMargin, height / InitialCropMargin), (width / InitialCropMargin) * InitialCropPercentage, (height / InitialCropMargin) * InitialCropPercentage);
        }

        /// <summary>
        /// True when the point lies strictly within 30 of the top-left corner on both axes; a point
        /// exactly 30 away misses. Example: corner (100,80) hits (129,79) but not (130,80).
        /// </summary>
        public bool IsTopLeftCollision(CoordinatePoint point)
        {
            if (point.X > CollisionRectangle.TopLeft.X - CropCollisionAmount && point.X < CollisionRectangle.TopLeft.X + CropCollisionAmount)
            {
                if (point.Y > CollisionRectangle.TopLeft.Y - CropCollisionAmount && point.Y < CollisionRectangle.TopLeft.Y + CropCollisionAmount)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Same open 60x60 test, centred on TopRight.
        /// </summary>
        public bool IsTopRightCollision(CoordinatePoint point)
        {
            if (point.X > CollisionRectangle.TopRight.X - CropCollisionAmount && point.X < CollisionRectangle.TopRight.X + CropCollisionAmount)
            {
                if (point.Y > CollisionRectangle.TopRight.Y - CropCollisionAmount && point.Y < CollisionRectangle.TopRight.Y + CropCollisionAmount)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Same open 60x60 test, centred on BottomLeft.
        /// </summary>
        public bool IsBottomLeftCollision(CoordinatePoint point)
        {
            if (point.X > CollisionRectangle.BottomLeft.X - CropCollisionAmount && point.X < CollisionRectangle.BottomLeft.X + CropCollisionAmount)
            {
                if (point.Y > CollisionRectangle.BottomLeft.Y - CropCollisionAmount && point.Y < CollisionRectangle.BottomLeft.Y + CropCollisionAmount)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Same open 60x60 test, centred on BottomRight.
        /// </summary>
        public bool IsBottomRightCollision(CoordinatePoint point)
        {
            if (point.X > CollisionRectangle.BottomRight.X - CropCollisionAmount && point.X < CollisionRectangle.BottomRight.X + CropCollisionAmount)
            {
                if (point.Y > CollisionRectangle.BottomRight.Y - CropCollisionAmount && point.Y < CollisionRectangle.BottomRight.Y + CropCollisionAmount)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Outline inside the top-left corner: 30 along the top edge and 30 down the left edge, 5
        /// thick.
        /// </summary>
        private List<CoordinatePoint> topLeftMark()
        {
            return new List<CoordinatePoint> {
        new CoordinatePoint(CollisionRectangle.TopLeft.X, CollisionRectangle.TopLeft.Y),
        new CoordinatePoint(CollisionRectangle.TopLeft.X + CropWidth, CollisionRectangle.TopLeft.Y),
        new CoordinatePoint(CollisionRectangle.TopLeft.X + CropWidth, CollisionRectangle.TopLeft.Y + CropThickness),
        new CoordinatePoint(CollisionRectangle.TopLeft.X + CropThickness, CollisionRectangle.TopLeft.Y + CropThickness),
        new CoordinatePoint(CollisionRectangle.TopLeft.X + CropThickness, CollisionRectangle.TopLeft.Y + CropHeight),
        new CoordinatePoint(CollisionRectangle.TopLeft.X, CollisionRectangle.TopLeft.Y + CropHeight),
        new CoordinatePoint(CollisionRectangle.TopLeft.X, CollisionRectangle.TopLeft.Y),
      };
        }

        /// <summary>
        /// Mirror of the top-left mark, running down the right edge and left along the top.
        /// </summary>
        private List<CoordinatePoint> topRightMark()
        {
            return new List<CoordinatePoint> {
        new CoordinatePoint(CollisionRectangle.TopRight.X, CollisionRectangle.TopRight.Y),
        new CoordinatePoint(CollisionRectangle.TopRight.X, CollisionRectangle.TopRight.Y + CropHeight),
        new CoordinatePoint(CollisionRectangle.TopRight.X - CropThickness, CollisionRectangle.TopRight.Y + CropHeight),
        new CoordinatePoint(CollisionRectangle.TopRight.X - CropThickness, CollisionRectangle.TopRight.Y + CropThickness),
        new CoordinatePoint(CollisionRectangle.TopRight.X - CropWidth, CollisionRectangle.TopRight.Y + CropThickness),
        new CoordinatePoint(CollisionRectangle.TopRight.X - CropWidth, CollisionRectangle.TopRight.Y),
        new CoordinatePoint(CollisionRectangle.TopRight.X, CollisionRectangle.TopRight.Y),
      };
        }

        /// <summary>
        /// Runs 30 along the bottom edge and 30 up the left edge.
        /// </summary>
        private List<CoordinatePoint> bottomLeftMark()
        {
            return new List<CoordinatePoint> {
        new CoordinatePoint(CollisionRectangle.BottomLeft.X, CollisionRectangle.BottomLeft.Y),
        new CoordinatePoint(CollisionRectangle.BottomLeft.X + CropWidth, CollisionRectangle.BottomLeft.Y),
        new CoordinatePoint(CollisionRectangle.BottomLeft.X + CropWidth, CollisionRectangle.BottomLeft.Y - CropThickness),
        new CoordinatePoint(CollisionRectangle.BottomLeft.X + CropThickness, CollisionRectangle.BottomLeft.Y - CropThickness),
        new CoordinatePoint(CollisionRectangle.BottomLeft.X + CropThickness, CollisionRectangle.BottomLeft.Y - CropHeight),
        new CoordinatePoint(CollisionRectangle.BottomLeft.X, CollisionRectangle.BottomLeft.Y - CropHeight),
        new CoordinatePoint(CollisionRectangle.BottomLeft.X, CollisionRectangle.BottomLeft.Y),
      };
        }

        /// <summary>
        /// Runs 30 up the right edge and 30 left along the bottom edge.
        /// </summary>
        private List<CoordinatePoint> bottomRightMark()
        {
            return new List<CoordinatePoint> {
        new CoordinatePoint(CollisionRectangle.BottomRight.X, CollisionRectangle.BottomRight.Y),
        new CoordinatePoint(CollisionRectangle.BottomRight.X, CollisionRectangle.BottomRight.Y - CropHeight),
        new CoordinatePoint(CollisionRectangle.BottomRight.X - CropThickness, CollisionRectangle.BottomRight.Y - CropHeight),
        new CoordinatePoint(CollisionRectangle.BottomRight.X - CropThickness, CollisionRectangle.BottomRight.Y - CropThickness),
        new CoordinatePoint(CollisionRectangle.BottomRight.X - CropWidth, CollisionRectangle.BottomRight.Y - CropThickness),
        new CoordinatePoint(CollisionRectangle.BottomRight.X - CropWidth, CollisionRectangle.BottomRight.Y),
        new CoordinatePoint(CollisionRectangle.BottomRight.X, CollisionRectangle.BottomRight.Y),
      };
        }
    }
}
