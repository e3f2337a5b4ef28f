using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// Base of the line-like objects (line, pen curve): the cached widened path, pen and region
    /// they hit-test with, and the handle test shared by them.
    /// </summary>
    [Serializable]
    abstract class DrawLinebase : DrawObject
    {
        #region  当选中区域 再次绘图会重叠一块
        private GraphicsPath areaPath = null;

        private Pen areaPen = null;

        private Region areaRegion = null;
        #endregion

        /// <summary>
        /// Handles first (only while selected), then the line itself (0); -1 for a miss.
        /// </summary>
        public override int HitTest(Point point)
        {
            if (Selected)
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    if (GetHandleRectangle(i).Contains(point))
                        return i;
                }
            }
            if (PointInObject(point))
                return 0;

            return -1;
        }

        public override Cursor GetHandleCursor(int handleNumber)
        {
            return CursorEx.Move;
        }

        /// <summary>
        /// True when point lies within distance of the segment a-b. For (0,0)-(100,0) and
        /// distance 5, (50,4) is near and (50,6) or (106,0) are not.
        /// </summary>
        protected static bool NearSegment(Point point, Point a, Point b, int distance)
        {
            float dx = b.X - a.X;
            float dy = b.Y - a.Y;
            float lengthSquared = dx * dx + dy * dy;
            // The projection of the point onto the segment, clamped to its ends.
            float t = lengthSquared == 0 ? 0 : ((point.X - a.X) * dx + (point.Y - a.Y) * dy) / lengthSquared;
            t = Math.Max(0, Math.Min(1, t));
            float x = a.X + t * dx - point.X;
            float y = a.Y + t * dy - point.Y;
            return x * x + y * y <= distance * distance;
        }

        //
        // Properties
        //
        protected GraphicsPath AreaPath
        {
            get
            {
                return this.areaPath;
            }
            set
            {
                this.areaPath = value;
            }
        }

        protected Pen AreaPen
        {
            get
            {
                return this.areaPen;
            }
            set
            {
                this.areaPen = value;
            }
        }

        protected Region AreaRegion
        {
            get
            {
                return this.areaRegion;
            }
            set
            {
                this.areaRegion = value;
            }
        }
    }
}
