using System;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;

namespace CatchTools
{
    // This class describes the drawn arrow
    class DrawArrow : DrawObject
    {
        //Start and End-Point of the line
        private Point startPoint;
        private Point endPoint;

        private const string entryStart = "Start";
        private const string entryEnd = "End";

        /// <summary>
        /// 获取绘图边界
        /// </summary>
        /// <returns></returns>
        public override Rectangle GetBoundingBox()
        {
            // The box follows the shape that CreateArrowPath builds, not just the two endpoints,
            // so a one-headed arrow's box includes its head.
            using (GraphicsPath gp = CreateArrowPath())
            {
                RectangleF bounds = gp.GetBounds();
                if (IsSelected)
                {
                    // A selected arrow grows by a DPI-scaled 8 on every side, so at a scale of 1
                    // the box gets 16 wider and 16 taller. Ceiling then rounds position and size
                    // up to whole pixels.
                    int delta = PrimaryScreen.DPIValue(8);
                    bounds.Inflate(delta, delta);
                }

                return Rectangle.Ceiling(bounds);
            }
        }

        private GraphicsPath CreateArrowPathBoth()
        {
            GraphicsPath path = new GraphicsPath();
            Point[] point = new Point[] { startPoint, endPoint };
            // With only two points the cardinal curve is a straight segment, so the 0.7 tension
            // has no visible effect.
            path.AddCurve(point, 0.7f);

            return (path);
        }
        private GraphicsPath CreateArrowPath()
        {
            GraphicsPath path = new GraphicsPath();
            // Two-headed arrows use the plain segment. One-headed arrows use the head outline from
            // DrawArrowPath, sized for a pen of twice PenWidth.
            if (IsArrowBoth)
            {
                path = CreateArrowPathBoth();
            }
            else
            {
                Pen pen = new Pen(Color, PenWidth * 2);                        //When drawing object, use the from Basic class inherited color and linewidth
                DrawArrowPath(path, pen, startPoint, endPoint);

            }

            return (path);
        }
        //Constructor without parameters
        public DrawArrow()
            : this(0, 0, 1, 0)
        {
        }

        #region  当选中区域 再次绘图会重叠一块
        private GraphicsPath areaPath = null;

        private Pen areaPen = null;

        private Region areaRegion = null;
        #endregion
        //Constructor with parameters, sets the Start and End-Point
        //of line and sets also the Start and End-Point of underlying Rectangle.
        //Additionally calls the function "Initialize"
        public DrawArrow(int x1, int y1, int x2, int y2)
        {
            //Set Members
            startPoint.X = x1;
            startPoint.Y = y1;
            endPoint.X = x2;
            endPoint.Y = y2;

            //Initialize
            Initialize();

        }

        /// <summary>
        /// Only the endpoints are copied here. The clone starts with no cached hit-test path, pen
        /// or region, and builds them on first use.
        /// </summary>
        public override DrawObject Clone()
        {
            //Create new object
            DrawArrow drawArrow = new DrawArrow();
            //Set new line's start and end-point
            drawArrow.startPoint = this.startPoint;
            drawArrow.endPoint = this.endPoint;
            drawArrow.IsArrowBoth = this.IsArrowBoth;
            //Fill in the missing information
            FillDrawObjectFields(drawArrow);
            //Return clone object
            return drawArrow;
        }

        protected Pen CreatePen(Color borderColor, int borderSize)
        {
            Pen pen;

            //Create a arrow shape.
            using (GraphicsPath arrowPath = new GraphicsPath())
            {

                // Cap coordinates are in pen widths, with the tip at the origin: the head reaches
                // 6 widths back and 2 to each side, and its back edge curves 1 notch forward.
                // BaseInset below is 6 - 1 = 5 widths, which pulls the line end back inside the
                // head.
                int yOffset = 2;
                int xOffset = 6;
                int notch = 1;

                arrowPath.AddLine(new Point(0, 0), new Point(-yOffset, -xOffset));
                arrowPath.AddCurve(new Point[]{
                    new Point(-yOffset, -xOffset),
                    new Point(0, -xOffset+notch),
                    new Point(yOffset, -xOffset)});
                arrowPath.CloseFigure();

                //Pass the arrow shape to a CustomLineCap.
                CustomLineCap arrowCap = new CustomLineCap(arrowPath, null);

                //Set the BaseCap to something that will stick out from the 
                //end of the line a bit.  A shape point that is inset from
                //the end-point all the way at the end of the line works best.

                arrowCap.BaseInset = xOffset - notch ;

                //Create a line that's assigned a custom arrow as one of its
                //End Caps, and has it's end points crimped a bit by it.
                Pen arrowPen = new(borderColor, borderSize);
                arrowPen.CustomEndCap = arrowCap;
                // A second head is added at the start only when the arrow is longer than 12 times
                // the pen size, e.g. more than 36 pixels at size 3. Both ends share the same cap
                // object.
                if (MathHelpers.Distance(startPoint, endPoint) > xOffset * borderSize * 2)
                {
                    arrowPen.CustomStartCap = arrowCap;
                }
                arrowPen.LineJoin = LineJoin.Round;

                pen = arrowPen;
            }

            return pen;
        }

        //Draw the line on the screen
        public void DrawBoth(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.HighQuality;

            //OK, Get The Farthest Height And Width of the diagram first
            var sP = startPoint;
            var eP = endPoint;

            // 获取控件的尺寸   
            double dHeight = Math.Sqrt(( Math.Abs(sP.X - eP.X)) * (Math.Abs(sP.X - eP.X)) +
                ( Math.Abs(sP.Y - eP.Y)) * (Math.Abs(sP.Y - eP.Y)));

            // Width and height are both the rounded length, so Rectangle becomes a square at the
            // origin: from (0,0) to (30,40) it is 50 by 50.
            int diaWidth = Convert.ToInt32(dHeight);
            int diaHeight = Convert.ToInt32(dHeight);

            // 记录位置   
            StartPoint = startPoint;
            EndPoint = endPoint;
            // 构建新矩形   
            Rectangle = new Rectangle(0, 0, diaWidth, diaHeight);

            // Arrows whose rounded length is 6 or less are not painted.
            if (diaWidth > 6 || diaHeight > 6)
            {
                Point c1 = new(startPoint.X, startPoint.Y);
                Point c2 = new(endPoint.X, endPoint.Y);

                Point[] pt = new[] { c1, c2 };
                DrawLineEx(g, Color, PenWidth, pt);
            }
        }
        public void DrawLineEx(Graphics g, Color borderColor, int borderSize, Point[] points)
        {
            int size = 1;
            // PenWidth 1, 2 and 3 give pen sizes 2, 3 and 4. Any other width, including 4 and
            // above, gives 1.
            if (borderSize == 1)
            { size = 2; }
            else if (borderSize == 2)
            { size = 3; }
            else if (borderSize == 3)
            { size = 4; }

            // Nothing is drawn for a zero or negative width or a fully transparent colour.
            if (borderSize > 0 && borderColor.A > 0)
            {
                using Pen p = CreatePen(borderColor, size);
                g.DrawLine(p, points[0], points[1]);
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    // libgdiplus draws no custom line caps: the heads are filled in their shape.
                    using Brush brush = new SolidBrush(borderColor);
                    FillHead(g, brush, points[1], points[0], size);
                    if (MathHelpers.Distance(startPoint, endPoint) > 6 * size * 2)
                    {
                        FillHead(g, brush, points[0], points[1], size);
                    }
                }
            }
        }

        /// <summary>
        /// The cap of CreatePen at the tip: 6 pen widths long and 4 wide.
        /// </summary>
        private static void FillHead(Graphics g, Brush brush, Point tip, Point from, int size)
        {
            double angle = Math.Atan2(tip.Y - from.Y, tip.X - from.X);
            float backX = tip.X - (float)(6 * size * Math.Cos(angle)), backY = tip.Y - (float)(6 * size * Math.Sin(angle));
            float dx = (float)(2 * size * Math.Sin(angle)), dy = (float)(2 * size * Math.Cos(angle));
            g.FillPolygon(brush, new[] { new PointF(tip.X, tip.Y), new PointF(backX + dx, backY - dy), new PointF(backX - dx, backY + dy) });
        }

        public override void Draw(Graphics g)
        {
            // This uses the object's own IsArrowBoth, as does CreateArrowPath.
            if (IsArrowBoth)
            {
                DrawBoth(g);
            }
            else
            {
                g.SmoothingMode = SmoothingMode.HighQuality;

                //OK, Get The Farthest Height And Width of the diagram first
                var sP = startPoint;
                var eP = endPoint;

                // 获取控件的尺寸   
                double dHeight = Math.Sqrt((Math.Abs(sP.X - eP.X)) * (Math.Abs(sP.X - eP.X)) +
                    (Math.Abs(sP.Y - eP.Y)) * (Math.Abs(sP.Y - eP.Y)));

                int diaWidth = Convert.ToInt32(dHeight);
                int diaHeight = Convert.ToInt32(dHeight);

                // 记录位置   
                StartPoint = startPoint;
                EndPoint = endPoint;
                // 构建新矩形   
                Rectangle = new Rectangle(0, 0, diaWidth, diaHeight);

                if (diaWidth > 6 || diaHeight > 6)
                {
                    // The pen is twice PenWidth, DPI-scaled. Its width only sizes the head in
                    // DrawUArrowF, and its colour fills the shape.
                    Pen pen = new(Color, PrimaryScreen.DPIValue(PenWidth * 2));

                    DrawUArrowF(g, pen, startPoint, endPoint);
                    pen.Dispose();
                }
            }
        }

        /// <summary>
        /// 将箭头轮廓添加到路径中
        /// </summary>
        private void DrawArrowPath(GraphicsPath g, Pen p, Point start, Point end)
        {
            // The head length grows by 5 per pen width unit above 1: a width of 2 gives 13 and a
            // width of 4 gives 23. The (int) cast drops any fraction of the width.
            int arrowLen = 8;
            //根据粗细放大
            arrowLen = (((int)p.Width - 1) * 5) + arrowLen;

            // 获取控件的尺寸   
            double dHeight = Math.Sqrt((Math.Abs(start.X - end.X)) * (Math.Abs(start.X - end.X)) +
                (Math.Abs(start.Y - end.Y)) * (Math.Abs(start.Y - end.Y)));

            //当箭头尺寸大于5时 绘图箭头
            if (dHeight > 5)
            {
                //计算这条线的角度
                double angle = Math.Atan2((end.Y - start.Y), (end.X - start.X));

                //计算出箭头的角边的终止坐标点
                double angle1 = Math.Sin(angle);
                double angle2 = Math.Cos(angle);


                // The outer wing points lie arrowLen back from the tip and half of arrowLen to
                // each side. For a rightward arrow with length 13 they are at (end.X - 13, end.Y ±
                // 6.5).
                PointF PT = new(end.X + (float)(
                    (-arrowLen) * angle2 - (arrowLen / 2.0) * angle1), end.Y + (float)(
                        (-arrowLen) * angle1 + (arrowLen / 2.0) * angle2));


                PointF PT1 = new(end.X + (float)(
                    (-arrowLen) * angle2 + (arrowLen / 2.0) * angle1),

             end.Y - (float)((arrowLen / 2.0) * angle2 + (arrowLen) * angle1));


                //计算出箭头内角边的终止坐标点
                arrowLen = arrowLen - (arrowLen / 10);
                // The inner points use a length shortened by a tenth (integer division, so 13
                // becomes 12) and are pulled toward the shaft by length / 4.5. With 12 they sit 12
                // back and 6 - 2.67 = 3.33 off the axis, which notches the head.
                float mul = (float)(arrowLen * angle1 / 4.5);
                float mulq = (float)(arrowLen * angle2 / 4.5);

                PointF PT2 = new(end.X + (float)(
                    (-arrowLen) * angle2 - (arrowLen / 2.0) * angle1) + mul,

             end.Y + (float)((-arrowLen) * angle1 + (arrowLen / 2.0) * angle2) - mulq);


                PointF PT3 = new(end.X + (float)(
                    (-arrowLen) * angle2 + (arrowLen / 2.0) * angle1 - mul),

             end.Y - (float)((arrowLen / 2.0) * angle2 + (arrowLen) * angle1) + mulq);

                // The polygon runs from the start to one inner point, out to a wing, to the tip,
                // to the other wing and back in. The shaft therefore tapers to a point at the
                // start.
                PointF[] pt = new PointF[] { start, PT2, PT, end, PT1, PT3 };
                g.AddPolygon(pt);
            }
        }

        /// <summary>
        /// This builds the same outline as DrawArrowPath but fills it straight onto the Graphics.
        /// Lines of length 5 or less draw nothing.
        /// </summary>
        private void DrawUArrowF(Graphics g, Pen p, Point start, Point end)
        {
            int arrowLen = 8;
            //根据粗细放大
            arrowLen = (((int)p.Width - 1) * 5) + arrowLen;

            // 获取控件的尺寸   
            double dHeight = Math.Sqrt((Math.Abs(start.X - end.X)) * (Math.Abs(start.X - end.X)) +
                (Math.Abs(start.Y - end.Y)) * (Math.Abs(start.Y - end.Y)));

            //当箭头尺寸大于5时 绘图箭头
            if (dHeight > 5)
            {
                //计算这条线的角度
                double angle = Math.Atan2((end.Y - start.Y), (end.X - start.X));

                //计算出箭头的角边的终止坐标点
                double angle1 = Math.Sin(angle);
                double angle2 = Math.Cos(angle);


                PointF PT = new(end.X + (float)(
                    (-arrowLen) * angle2 - (arrowLen / 2.0) * angle1), end.Y + (float)(
                        (-arrowLen) * angle1 + (arrowLen / 2.0) * angle2));


                PointF PT1 = new(end.X + (float)(
                    (-arrowLen) * angle2 + (arrowLen / 2.0) * angle1),

             end.Y - (float)((arrowLen / 2.0) * angle2 + (arrowLen) * angle1));


                //计算出箭头内角边的终止坐标点
                arrowLen = arrowLen - (arrowLen / 10);
                float mul = (float)(arrowLen * angle1 / 4.5);
                float mulq = (float)(arrowLen * angle2 / 4.5);

                PointF PT2 = new(end.X + (float)(
                    (-arrowLen) * angle2 - (arrowLen / 2.0) * angle1) + mul,

             end.Y + (float)((-arrowLen) * angle1 + (arrowLen / 2.0) * angle2) - mulq);


                PointF PT3 = new(end.X + (float)(
                    (-arrowLen) * angle2 + (arrowLen / 2.0) * angle1 - mul),

             end.Y - (float)((arrowLen / 2.0) * angle2 + (arrowLen) * angle1) + mulq);

                FillMode fm = FillMode.Alternate;

                SolidBrush sb = new(p.Color);

                PointF[] pt = new PointF[] { start, PT2, PT, end, PT1, PT3 };
                g.FillPolygon(sb, pt, fm);

                Pen p1 = new(p.Color, 1);
                g.DrawLine(p1, start, end);
                p1.Dispose();
            }
        }




        // Number of Handles = 2 (We draw a line, thus we need just 2 Handles)
        public override int HandleCount
        {
            get
            {
                return 2;
            }
        }

        // This function returns the arrow type
        public override DrawToolType NoteType
        {
            get
            {
                return DrawToolType.Arrow;
            }
        }

        //This function returns the point according to the handleNumber
        public override Point GetHandle(int handleNumber)
        {
            // Handle 1 is the start. Every other number, including invalid ones, returns the end.
            if (handleNumber == 1)
                return startPoint;
            else
                return endPoint;
        }

        //This function hit tests the handles.
        //So, if we select the object, then not only the object, but
        //also its handles will be tested. Thus we can change points
        //of an selected arrow
        public override int HitTest(Point point)
        {
            // Handles are tested before the body, and only while selected, so a click on a handle
            // returns 1 or 2 rather than 0. A miss returns -1.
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

        //Test wheter a point belongs to the object
        public override bool PointInObject(Point point)
        {
            // A zero-length arrow can never be hit.
            if (startPoint == endPoint)
                // Does not consist a line !
                return false;

            CreateObjects();

            GraphicsPath graphicsPath = new GraphicsPath();
            // Widening with a 20-pixel pen makes the hit band 10 pixels on each side of the
            // straight segment, whatever the head shape.
            Pen pen = new Pen(Color.Black, 20);
            graphicsPath.AddLine(this.startPoint.X, this.startPoint.Y, this.endPoint.X, this.endPoint.Y);
            graphicsPath.Widen(pen);

            return graphicsPath.IsVisible(point);

        }

        //Test, whether object intersects with a rectangle
        public override bool IntersectsWith(Rectangle rectangle)
        {
            if (startPoint == endPoint)
                // Does not consist a line !
                return false;

            CreateObjects();

            // This uses the cached region, which is only 7 pixels wide, narrower than the band in
            // PointInObject.
            return AreaRegion.IsVisible(rectangle);
        }

        //Set the mouse cursor which fits the handle
        public override Cursor GetHandleCursor(int handleNumber)
        {
            switch (handleNumber)
            {
                case 1:
                    return CursorEx.Arrow;
                case 2:
                    return CursorEx.Arrow;

                default:
                    return CursorEx.Arrow;
            }
        }

        //Move a handle to a new point
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            // Any number other than 1 moves the end. Invalidate drops the cached region, so the
            // next hit test rebuilds it at the new position.
            if (handleNumber == 1)
            {
                startPoint = point;
            }
            else
            {
                endPoint = point;
            }
            Invalidate();
        }

        private Point AdjustPointTo(Point point, Point stillPoint)
        {
            //which distance is shorter?
            if (Math.Abs(point.X - stillPoint.X) < Math.Abs(point.Y - stillPoint.Y))
            {
                //change X to be equal to stillPoint.X
                return new Point(stillPoint.X, point.Y);
            }
            else
                //change Y to stillPoint.Y
                return new Point(point.X, stillPoint.Y);
        }

        //Move a handle to a new point, if Shift key is pressed
        //force to draw a line parallel to one of the axes

        public override void MoveHandleTo(Point point, int handleNumber, bool shiftPressed)
        {
            float multiAngle = 45;
            float offsetAngle = 0;
            // With Shift, the moved point is passed to SnapPositionToDegree around the opposite,
            // fixed end, with 45-degree steps and no offset. Handle numbers other than 1 and 2
            // change nothing.
            switch (handleNumber)
            {
                case 1:
                    startPoint = shiftPressed ? SnapPositionToDegree(endPoint, point, multiAngle, offsetAngle) : point;
                    break;
                case 2:
                    endPoint = shiftPressed ? SnapPositionToDegree(startPoint, point, multiAngle, offsetAngle) : point;
                    break;
            }
            Invalidate();
        }

        //Move the object
        public override void Move(int deltaX, int deltaY)
        {
            // Both ends move by the same delta, so the arrow keeps its length and angle.
            this.startPoint.X += deltaX;
            this.startPoint.Y += deltaY;
            this.endPoint.X += deltaX;
            this.endPoint.Y += deltaY;
            Invalidate();
        }

        // Invalidates the cached paths
        // Must be called, when size or location of object has changed
        protected void Invalidate()
        {
            // Dispose Paths
            if (this.AreaPath != null)
            {
                // A null AreaPath is the signal for CreateObjects to rebuild, so every member must
                // be nulled as well as disposed.
                this.AreaPath.Dispose();
                this.AreaPath = null;
            }
            if (this.AreaPen != null)
            {
                this.AreaPen.Dispose();
                this.AreaPen = null;
            }
            if (this.AreaRegion != null)
            {
                this.AreaRegion.Dispose();
                this.AreaRegion = null;
            }
        }

        protected virtual void CreateObjects()
        {
            // The cache is built once and then reused until Invalidate. It stays null for a
            // zero-length arrow, so callers must check for that before touching AreaRegion.
            if (this.AreaPath != null)
                // Paths were calculated earlier
                return;

            if (startPoint != endPoint)
            {
                AreaPath = new GraphicsPath();
                // A 7-pixel pen sets the width of the region used by IntersectsWith.
                AreaPen = new Pen(Color.Black, 7);
                AreaPath.AddLine(this.startPoint.X, this.startPoint.Y, this.endPoint.X, this.endPoint.Y);
                AreaPath.Widen(AreaPen);
                AreaRegion = new Region(AreaPath);
            }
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
