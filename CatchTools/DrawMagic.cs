/*
 * Keeps a four-corner outline that the user drags by its corners. It draws the outline as a
 * translucent green polygon with red corner handles, and hit-tests it only along its border. The
 * corners live in vertex in top-left, top-right, bottom-right, bottom-left order. recthandle
 * mirrors them as 10-pixel squares and is rebuilt by initrecthandle whenever initForm, Move or
 * either MoveHandleTo overload changes a corner. Drawing, hit testing and border testing return
 * early unless the DrawMagic held by StaticValue.drawArea is selected. Draw also splits the
 * current catch rectangle into four quadrants and stores them in StaticValue.RectlistaList.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace CatchTools
{
    public class DrawMagic : DrawObject
    {
        // 坐标、宽度、高度
        public Rectangle rectangle;

        /// <summary>
        /// One 10x10 square per corner, in the same order as vertex; Draw paints these, so they go
        /// stale if vertex changes without a call to initrecthandle.
        /// </summary>
        public RectangleF[] recthandle = new RectangleF[4];
        /// <summary>
        /// Corner points in clockwise order starting at the top-left; getdownSize and getupSize
        /// depend on this order to know which way to shift each corner.
        /// </summary>
        public Point[] vertex = new Point[4];
        private DrawArea drawAreaT;

        public override Rectangle GetBoundingBox()
        {
            using (var rectpath = new GraphicsPath())
            {
                // AddCurve passes a cardinal spline through the four corners, so the bounds always
                // contain every vertex even when the shape is no longer a rectangle.
                rectpath.AddCurve(vertex.ToArray());
                RectangleF result = rectpath.GetBounds();
                // The bounds grow by a DPI-scaled 15 pixels on every side, which leaves room for
                // the handles and the pen around the corners.
                var incr = PrimaryScreen.DPIValue(15);
                result.Inflate(incr, incr);
                return Rectangle.Ceiling(result);
            }
        }

        public override Rectangle Rectangle
        {
            get { return rectangle; }
            set { rectangle = value; }
        }

        public DrawMagic() : this(0, 0, 1, 1)
        {
        }

        public void init(DrawArea drawArea)
        {
            drawAreaT = drawArea;
        }

        // x,y坐标，width宽度,height高度
        /// <summary>
        ///     矩形坐标
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public DrawMagic(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;

            Initialize();
        }

        /// <summary>
        ///     矩形复制
        /// </summary>
        /// <returns></returns>
        public override DrawObject Clone()
        {
            var @object = new DrawMagic();
            // The corner array is copied, so the clone and this object hold separate corner
            // points.
            @object.vertex = (Point[])vertex.Clone();
            FillDrawObjectFields(@object);
            return @object;
        }

        /// <summary>
        ///     初始化矩形
        /// </summary>
        /// <param name="rectangle"></param>
        public void initForm(Rectangle rectangle)
        {
            // 获取 左上角点 x坐标
            var x = rectangle.X;

            // 获取 左上角点 y坐标
            var y = rectangle.Y;

            // 获取矩形宽度
            var width = rectangle.Width;

            // 获取矩形高度
            var height = rectangle.Height;

            // Corners are written clockwise from the top-left; for (10,20,100,50) this gives
            // (10,20), (110,20), (110,70), (10,70).
            vertex[0] = new Point(x, y);
            vertex[1] = new Point(x + width, y);
            vertex[2] = new Point(x + width, y + height);
            vertex[3] = new Point(x, y + height);

            initrecthandle();
        }

        /// <summary>
        ///     初始化背框
        /// </summary>
        public void initrecthandle()
        {
            for (var i = 0; i < 4; i++)
            {
                // Each handle is centred on its corner; a vertex at (100,50) gets the square
                // (95,45,10,10).
                recthandle[i] = new RectangleF(vertex[i].X - 5, vertex[i].Y - 5, 10, 10);
            }
        }

        /// <summary>
        ///     画图如图中矩形
        /// </summary>
        /// <param name="g"></param>
        public override void Draw(Graphics g)
        {
            // The check reads the DrawMagic held by StaticValue.drawArea, not necessarily this
            // instance, so nothing is drawn unless that object is selected.
            if (StaticValue.drawArea.DrawMagic.Selected != true) return;

            g.SmoothingMode = SmoothingMode.HighQuality;

            using (var myPen = new Pen(Color.ForestGreen))
            using (Brush b = new SolidBrush(Color.FromArgb(60, 34, 139, 34)))
            using (var myPath = new GraphicsPath())
            {
                if (vertex != null)
                {
                    // FillPath treats the open line path as closed, so the fill covers the whole
                    // quadrilateral.
                    myPath.AddLines(vertex);
                    g.FillPath(b, myPath);
                    // DrawLines does not close the shape, so the first corner is appended again to
                    // draw the fourth edge back to the start.
                    var lines = new PointF[vertex.Length + 1];
                    for (var i = 0; i < vertex.Length; i++)
                    {
                        lines[i] = vertex[i];
                    }

                    lines[vertex.Length] = vertex[0];

                    g.DrawLines(myPen, lines);
                    // Handles appear only when this object itself is selected, in addition to the
                    // drawArea check at the top.
                    if (Selected)
                    {
                        for (var i = 0; i < 4; i++)
                        {
                            g.FillRectangle(Brushes.Red, recthandle[i]);
                        }
                    }
                }
            }

            // Without a catch object there is nothing to split, and RectlistaList keeps whatever
            // quadrants it was last given.
            if (StaticValue.drawArea.GetCatch() == null) return;

            var pe = new Pen(Color.DodgerBlue, 2);
            pe.DashPattern = new float[] {3, 3};
            var rect = StaticValue.drawArea.GetCatch().Rectangle;
            // Quadrants use integer halves; for a catch rectangle (10,20,100,60) they are
            // (10,20,50,30), (60,20,50,30), (60,50,50,30) and (10,50,50,30), stored in that order.
            // With an odd width such as 101, the last pixel column falls outside every quadrant.
            var r1 = new Rectangle(rect.X, rect.Y, rect.Width / 2, rect.Height / 2);
            // 区域坐标，区域高宽 1
            StaticValue.RectlistaList[0] = r1;
            var r2 = new Rectangle(rect.X + rect.Width / 2, rect.Y, rect.Width / 2, rect.Height / 2);

            // 区域坐标，区域高宽 2
            StaticValue.RectlistaList[1] = r2;
            var r3 = new Rectangle(rect.X + rect.Width / 2, rect.Y + rect.Height / 2, rect.Width / 2, rect.Height / 2);

            // 区域坐标，区域高宽 3
            StaticValue.RectlistaList[2] = r3;
            var r4 = new Rectangle(rect.X, rect.Y + rect.Height / 2, rect.Width / 2, rect.Height / 2);

            // 区域坐标，区域高宽 4
            StaticValue.RectlistaList[3] = r4;
            // The dashed cross marks the quadrant borders: a horizontal line across the middle
            // height and a vertical line down the middle width.
            g.DrawLine(pe, new Point(rect.X, rect.Y + rect.Height / 2), new Point(rect.X + rect.Width, rect.Y + rect.Height / 2));
            g.DrawLine(pe, new Point(rect.X + rect.Width / 2, rect.Y), new Point(rect.X + rect.Width / 2, rect.Y + rect.Height));
            pe.Dispose();
        }

        #region 获取矩形构建框

        public override DrawToolType NoteType
        {
            get { return DrawToolType.Magic; }
        }

        /// <summary>
        ///     8个控制点处理
        /// </summary>
        public override int HandleCount
        {
            // Only the odd numbers 1, 3, 5 and 7 map to corners in GetHandle, MoveHandleTo and
            // GetHandleCursor.
            get { return 8; }
        }

        /// <summary>
        ///     得到该矩形指定处理框坐标
        /// </summary>
        /// <param name="handleNumber"></param>
        /// <returns></returns>
        public override Point GetHandle(int handleNumber)
        {
            var x = vertex[0].X;
            var y = vertex[0].Y;
            // Any handle number other than 1, 3, 5 or 7 falls back to the top-left corner.
            switch (handleNumber)
            {
                case 1:
                    x = vertex[0].X;
                    y = vertex[0].Y;
                    break;
                case 3:
                    x = vertex[1].X;
                    y = vertex[1].Y;
                    break;
                case 5:
                    x = vertex[2].X;
                    y = vertex[2].Y;
                    break;
                case 7:
                    x = vertex[3].X;
                    y = vertex[3].Y;
                    break;
            }

            return new Point(x, y);
        }

        /// <summary>
        ///     判断选择区域
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override int HitTest(Point point)
        {
            // Handles are tested before the border. Because they are tested in ascending order,
            // the lowest matching handle number wins, and 0 means the point is on the border band.
            if (StaticValue.drawArea.DrawMagic.Selected != true) return -1;
            if (Selected)
            {
                for (var i = 1; i <= HandleCount; i++)
                {
                    if (GetHandleRectangle(i).Contains(point)) return i;
                }
            }

            if (PointInObject(point)) return 0;

            return -1;
        }

        public Point[] getdownSize(Point[] points)
        {
            // Pulls every corner 5 pixels toward the inside; this is only correct when vertex is
            // in the clockwise top-left-first order.
            var inve = 5;
            var point = new Point[4];
            point[0] = new Point(points[0].X + inve, points[0].Y + inve);
            point[1] = new Point(points[1].X - inve, points[1].Y + inve);
            point[2] = new Point(points[2].X - inve, points[2].Y - inve);
            point[3] = new Point(points[3].X + inve, points[3].Y - inve);
            return point;
        }

        public Point[] getupSize(Point[] points)
        {
            var inve = 5;
            var point = new Point[4];
            point[0] = new Point(points[0].X - inve, points[0].Y - inve);
            point[1] = new Point(points[1].X + inve, points[1].Y - inve);
            point[2] = new Point(points[2].X + inve, points[2].Y + inve);
            point[3] = new Point(points[3].X - inve, points[3].Y + inve);
            return point;
        }

        public override bool PointInObject(Point point)
        {
            if (StaticValue.drawArea.DrawMagic.Selected != true) return false;
            var down = getdownSize(vertex);
            var up = getupSize(vertex);
            // Only a band about 10 pixels wide around the outline counts. For corners
            // (0,0)-(100,100), the grown shape spans -5..105 and the shrunk one 5..95, so (2,50)
            // hits while (50,50) does not.
            if (ContainsE(point, up) && !ContainsE(point, down))
            {
                return true;
            }

            return false;
        }


        public bool ContainsE(Point pt, Point[] poit)
        {
            // IsVisible fills the line path as closed, so the last point connects back to the
            // first.
            var amgPath = new GraphicsPath();
            amgPath.AddLines(poit.ToArray());
            if (amgPath.IsVisible(pt))
            {
                amgPath.Dispose();
                return true;
            }
            else
            {
                amgPath.Dispose();
                return false;
            }
        }


        /// <summary>
        /// This overload does not clamp the dragged corner. The other sides come from Rectangle,
        /// and initForm then resets all four corners to an axis-aligned rectangle. Dragging handle
        /// 5 of (10,10,100,50) to (200,90) gives (10,10,190,80).
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber, bool shiftPressed)
        {
            var left = Rectangle.Left;
            var top = Rectangle.Top;
            var right = Rectangle.Right;
            var bottom = Rectangle.Bottom;
            switch (handleNumber)
            {
                case 1:
                    left = point.X;
                    top = point.Y;
                    vertex[0] = new Point(left, top);
                    break;
                case 3:
                    right = point.X;
                    top = point.Y;
                    vertex[1] = new Point(right, top);
                    break;
                case 5:
                    right = point.X;
                    bottom = point.Y;
                    vertex[2] = new Point(right, bottom);
                    break;
                case 7:
                    left = point.X;
                    bottom = point.Y;
                    vertex[3] = new Point(left, bottom);
                    break;
            }

            initrecthandle();

            rectangle.X = left;
            rectangle.Y = top;
            rectangle.Width = right - left;
            rectangle.Height = bottom - top;
            // Dragging a corner past the opposite side leaves a negative width or height here;
            // Normalize swaps the edges back.
            initForm(rectangle);
        }

        public override Cursor GetHandleCursor(int handleNumber)
        {
            switch (handleNumber)
            {
                // 左上
                case 1:
                    return CursorEx.NWSE;
                // 右上
                case 3:
                    return CursorEx.NESW;
                // 右下
                case 5:
                    return CursorEx.NWSE;
                // 左下
                case 7:
                    return CursorEx.NESW;
            }

            return CursorEx.Cross;
        }


        public override void MoveHandleTo(Point point, int handleNumber)
        {
            var left = Rectangle.Left;
            var top = Rectangle.Top;
            var right = Rectangle.Right;
            var bottom = Rectangle.Bottom;

            // Each corner is clamped so it cannot cross a 20x20 square centred on
            // StaticValue.Catch_Rectangle. For (0,0,200,100) the centre is (100,50); dragging
            // handle 1 to (150,70) stops at (90,40).
            var image = StaticValue.Catch_Rectangle;
            var point1 = new Point(image.X + image.Width / 2 - 10, image.Y + image.Height / 2 - 10);
            var point2 = new Point(image.X + image.Width / 2 + 10, image.Y + image.Height / 2 - 10);
            var point3 = new Point(image.X + image.Width / 2 + 10, image.Y + image.Height / 2 + 10);
            var point4 = new Point(image.X + image.Width / 2 - 10, image.Y + image.Height / 2 + 10);
            switch (handleNumber)
            {
                case 1:
                    left = point.X;
                    top = point.Y;
                    if (left > point1.X) left = point1.X;

                    if (top > point1.Y) top = point1.Y;

                    vertex[0] = new Point(left, top);
                    break;
                case 3:
                    right = point.X;
                    top = point.Y;
                    if (right < point2.X) right = point2.X;

                    if (top > point2.Y) top = point2.Y;

                    vertex[1] = new Point(right, top);
                    break;
                case 5:
                    right = point.X;
                    bottom = point.Y;

                    if (right < point3.X) right = point3.X;

                    if (bottom < point3.Y) bottom = point3.Y;
                    vertex[2] = new Point(right, bottom);
                    break;
                case 7:
                    left = point.X;
                    bottom = point.Y;

                    if (left > point4.X) left = point4.X;

                    if (bottom < point4.Y) bottom = point4.Y;

                    vertex[3] = new Point(left, bottom);
                    break;
            }

            // Only the dragged vertex moves, so the outline can become a general quadrilateral,
            // and the rectangle field is left unchanged.
            initrecthandle();
        }

        public override bool IntersectsWith(Rectangle rectangle)
        {
            // This test uses the rectangle field, not the corner points, so it reflects the shape
            // only while the two agree.
            return Rectangle.IntersectsWith(rectangle);
        }

        public override void Move(int deltaX, int deltaY)
        {
            // Only the corner points shift; the rectangle field keeps its old position.
            for (var i = 0; i < 4; i++)
            {
                vertex[i].X += deltaX;
                vertex[i].Y += deltaY;
            }

            initrecthandle();
        }

        public override void Normalize()
        {
            rectangle = GetNormalizedRectangle(rectangle);
        }

        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            // Swaps the coordinates so the first point is the top-left; (50,40) and (10,20) give
            // (10,20,40,20).
            if (x2 < x1)
            {
                var tmp = x2;
                x2 = x1;
                x1 = tmp;
            }

            if (y2 < y1)
            {
                var tmp = y2;
                y2 = y1;
                y1 = tmp;
            }

            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            // A rectangle with a negative size is turned into two corners and flipped; X=100,
            // Width=-30 becomes X=70, Width=30.
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }

        #endregion
    }
}
