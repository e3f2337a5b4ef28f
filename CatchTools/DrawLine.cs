/*
 * A two-point line that keeps its ends in private fields, draws them with a DPI-scaled pen, and
 * hit-tests through a widened path and region cached in the base class. Each change of the ends
 * goes through MoveHandleTo or Move, which call Invalidate. The next PointInObject or
 * IntersectsWith then rebuilds the hit area through CreateObjects.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CatchTools
{
    /// <summary>
    /// 直线: a straight line, solid or dotted, in the object's colour and width.
    /// </summary>
    class DrawLine : DrawLinebase
    {
        //Start and End-Point of the line
        private Point startPoint;
        private Point endPoint;

        /// <summary>
        /// The default is a 1-pixel horizontal line from (0,0) to (1,0).
        /// </summary>
        public DrawLine()
            : this(0, 0, 1, 0)
        {
        }

        public DrawLine(int x1, int y1, int x2, int y2)
        {
            startPoint = new Point(x1, y1);
            endPoint = new Point(x2, y2);
            Initialize();
        }

        public override DrawObject Clone()
        {
            DrawLine drawLine = new DrawLine();
            drawLine.startPoint = startPoint;
            drawLine.endPoint = endPoint;
            FillDrawObjectFields(drawLine);
            return drawLine;
        }

        public override DrawToolType NoteType
        {
            get { return DrawToolType.Line; }
        }

        /// <summary>
        /// A square as wide as the line is long, as the arrow keeps it, so IsLimt tells a line
        /// from a click in every direction. Ctrl+D copies from StartPoint/EndPoint.
        /// </summary>
        public override Rectangle Rectangle
        {
            get
            {
                // For ends (0,0) and (30,40) the length is 50, which gives a 50 by 50 rectangle at
                // the origin; only its size matters, not its position.
                int length = (int)Math.Round(MathHelpers.Distance(startPoint, endPoint));
                return new Rectangle(0, 0, length, length);
            }
            set { }
        }

        public override void Draw(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            // The ends are published to the base properties on each paint, so they match the
            // private fields.
            StartPoint = startPoint;
            EndPoint = endPoint;
            if (!Rectangle.IsLimt())
            {
                return;
            }
            using (Pen pen = new Pen(Color, PrimaryScreen.DPIValue(PenWidth)))
            {
                // GDI+ scales dash lengths by the pen width, so the dots stay proportional to the
                // line's thickness.
                if (IsDot)
                    pen.DashPattern = new float[] { 3, 3 };
                pen.StartCap = LineCap.Round;
                pen.EndCap = LineCap.Round;
                g.DrawLine(pen, startPoint, endPoint);
            }
        }

        public override Rectangle GetBoundingBox()
        {
            Rectangle rect = DrawRectangle.GetNormalizedRectangle(startPoint, endPoint);
            // The margin covers the pen's own width plus a few pixels, so repainting the box also
            // covers thick lines and their round caps.
            int delta = PrimaryScreen.DPIValue(8) + PrimaryScreen.DPIValue(PenWidth);
            rect.Inflate(delta, delta);
            return rect;
        }

        public override int HandleCount
        {
            get { return 2; }
        }

        public override Point GetHandle(int handleNumber)
        {
            // Any handle number other than 1 gives the end point.
            if (handleNumber == 1)
                return startPoint;
            else
                return endPoint;
        }

        public override bool PointInObject(Point point)
        {
            // A zero-length line is never hit, so a stray click cannot select it.
            if (startPoint == endPoint)
                return false;
            CreateObjects();
            return AreaRegion.IsVisible(point);
        }

        public override bool IntersectsWith(Rectangle rectangle)
        {
            if (startPoint == endPoint)
                return false;
            CreateObjects();
            // Region.IsVisible with a rectangle is true when any part of the rectangle overlaps
            // the widened line, which suits a rubber-band selection.
            return AreaRegion.IsVisible(rectangle);
        }

        public override void MoveHandleTo(Point point, int handleNumber)
        {
            MoveHandleTo(point, handleNumber, false);
        }

        /// <summary>
        /// With Shift the moved end snaps to 45-degree steps around the other end.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber, bool shiftPressed)
        {
            if (handleNumber == 1)
                startPoint = shiftPressed ? SnapPositionToDegree(endPoint, point, 45, 0) : point;
            else
                endPoint = shiftPressed ? SnapPositionToDegree(startPoint, point, 45, 0) : point;
            Invalidate();
        }

        public override void Move(int deltaX, int deltaY)
        {
            // The points are fields, not properties, so Offset changes them in place rather than
            // changing a copy.
            startPoint.Offset(deltaX, deltaY);
            endPoint.Offset(deltaX, deltaY);
            Invalidate();
        }

        /// <summary>
        /// Drops the cached hit path; called whenever an end moves.
        /// </summary>
        protected void Invalidate()
        {
            if (AreaPath != null)
            {
                // Disposing before clearing frees the GDI+ handles. All three objects are cleared
                // together because CreateObjects checks only AreaPath.
                AreaPath.Dispose();
                AreaPath = null;
            }
            if (AreaPen != null)
            {
                AreaPen.Dispose();
                AreaPen = null;
            }
            if (AreaRegion != null)
            {
                AreaRegion.Dispose();
                AreaRegion = null;
            }
        }

        /// <summary>
        /// The hit area is the line widened to 10 pixels.
        /// </summary>
        protected virtual void CreateObjects()
        {
            if (AreaPath != null)
                return;
            AreaPath = new GraphicsPath();
            // A 10-pixel pen that is not DPI-scaled gives about 5 pixels of grab tolerance on each
            // side of the line.
            AreaPen = new Pen(Color.Black, 10);
            AreaPath.AddLine(startPoint, endPoint);
            AreaPath.Widen(AreaPen);
            AreaRegion = new Region(AreaPath);
        }
    }
}
