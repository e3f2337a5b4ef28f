/*
 * Models a rectangle outline on the drawing canvas. It stores one Rectangle whose width or height
 * may go negative while the user drags, and it normalizes that rectangle for painting, hit testing
 * and bounding boxes. Eight resize handles are numbered 1 to 8 clockwise from the top-left corner.
 * GetHandle, HitTest, GetHandleCursor and both MoveHandleTo overloads all share that numbering.
 * During a drag, a tool calls MoveHandleTo on each mouse move and then Normalize once, so the
 * stored size becomes positive again. Move shifts the shape without resizing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CatchTools
{
    public class DrawRectangle : DrawObject
    {
        /// <summary>
        /// Public field behind the Rectangle property. Handle moves write it directly, so Width and
        /// Height go negative when a handle is dragged past the opposite edge.
        /// </summary>
        public Rectangle rectangle;
        #region Serialization Constants
        private const string entryRectangle = "Rect";
        #endregion

        #region GetBoundingBox functions
        public override Rectangle GetBoundingBox()
        {
            Rectangle rect = this.Rectangle.GetNormalizedRectangle();
            if (IsSelected)
            {
                // When the shape is selected, the box grows by 15 on every side so that a repaint
                // also covers the handles. For example, 10,10,100,50 becomes -5,-5,130,80.
                int handleSize = 15;
                rect.Inflate(handleSize, handleSize);
            }
            return rect;
        }
        #endregion

        #region Rectangle property
        public override Rectangle Rectangle
        {
            get
            {
                return rectangle;
            }
            set
            {
                rectangle = value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Starts as a 1 by 1 box at the origin. Clone uses this constructor and then overwrites
        /// the rectangle.
        /// </summary>
        public DrawRectangle()
            : this(0, 0, 1, 1)
        {
        }

        public DrawRectangle(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
            Initialize();
        }
        #endregion

        #region Abstract functions
        public override DrawObject Clone()
        {
            DrawRectangle obj = new DrawRectangle();
            // Rectangle is a struct, so this copies the geometry, and the clone can be resized
            // without touching the original.
            obj.rectangle = rectangle;
            FillDrawObjectFields(obj);
            return obj;
        }

        public override void Draw(Graphics g)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            // Painting uses a normalized copy, so a shape dragged up or to the left still draws
            // while its stored size is negative.
            Rectangle r = GetNormalizedRectangle(Rectangle);

            //限制在画布内
            if(r.IsLimt())
            {
                using (Pen pen = new Pen(Color.White))
                {
                    pen.Color = Color;
                    pen.Width = PrimaryScreen.DPIValue(PenWidth);

                    // The dotted style uses equal dashes and gaps of 3, which GDI+ scales by the
                    // pen width.
                    if (IsDot)
                        pen.DashPattern = new float[] { 3, 3 };

                    g.DrawRectangle(pen, r);
                }
            }
        }

        /// <summary>
        /// Writes all four fields without normalizing. The two-argument MoveHandleTo relies on it.
        /// </summary>
        protected void SetRectangle(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }
        #endregion

        /// <summary>
        /// Must match the eight cases in GetHandle, since HitTest loops from 1 up to this count.
        /// </summary>
        public override int HandleCount
        {
            get
            {
                return 8;
            }
        }

        #region get Draw Type
        public override DrawToolType NoteType
        {
            get
            {
                return DrawToolType.Rectangle;
            }
        }
        #endregion

        #region GetHandle function
        /// <summary>
        /// Returns the point of a handle: corners are 1, 3, 5 and 7, and edge midpoints are 2, 4, 6
        /// and 8, going clockwise from the top-left. Any other number falls through to the top-left
        /// corner set before the switch.
        /// </summary>
        public override Point GetHandle(int handleNumber)
        {
            int x, y;
            // Centers use integer division, so X=10 with Width=5 gives a middle of 12. For
            // 10,20,100,40 the center is 60,40, which puts handle 4 at 110,40.
            int xCenter = rectangle.X + rectangle.Width / 2;
            int yCenter = rectangle.Y + rectangle.Height / 2;
            x = rectangle.X;
            y = rectangle.Y;

            switch (handleNumber)
            {
                case 1:
                    x = rectangle.X;
                    y = rectangle.Y;
                    break;
                case 2:
                    x = xCenter;
                    y = rectangle.Y;
                    break;
                case 3:
                    x = rectangle.Right;
                    y = rectangle.Y;
                    break;
                case 4:
                    x = rectangle.Right;
                    y = yCenter;
                    break;
                case 5:
                    x = rectangle.Right;
                    y = rectangle.Bottom;
                    break;
                case 6:
                    x = xCenter;
                    y = rectangle.Bottom;
                    break;
                case 7:
                    x = rectangle.X;
                    y = rectangle.Bottom;
                    break;
                case 8:
                    x = rectangle.X;
                    y = yCenter;
                    break;
            }
            return new Point(x, y);
        }
        #endregion

        #region HitTest functions
        /// <summary>
        /// When the shape is selected, returns the number of the handle under the point. Otherwise
        /// returns 0 on the outline band and -1 elsewhere. Handles are tested first, so a handle
        /// lying on the outline wins over the body.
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
            {
                return 0;
            }
            else
                return -1;
        }

        /// <summary>
        /// PointInObject 方法
        /// </summary>
        /// <param name="point">点位</param>
        /// <returns>框线包罗当前选择区域 那么只当选择中</returns>
        public override bool PointInObject(Point point)
        {
            // Accepts only a band 5 pixels either side of the outline, not the interior. For
            // 0,0,100,50 the outer box is -5,-5,110,60 and the inner box is 5,5,90,40, so (2,25)
            // hits and (50,25) does not.
            Rectangle rect = this.Rectangle.GetNormalizedRectangle();
            Rectangle rect1 = new Rectangle(rect.X - 5,
                  rect.Y - 5,
                  rect.Width + 10,
                  rect.Height + 10);

            // For shapes under 10 wide or high, this inner box has no area. Contains is then
            // false, and the whole outer box counts as a hit.
            Rectangle rect2 = new Rectangle(rect.X + 5,
                  rect.Y + 5,
                  rect.Width - 10,
                  rect.Height - 10);
            if (rect1.Contains(point) && !rect2.Contains(point))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Move functions
        /// <summary>
        /// Moves only the edges that the handle controls and keeps the others from the current
        /// rectangle. With Shift held, it then forces equal sides.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber, bool shiftPressed)
        {
            int left = Rectangle.Left;
            int top = Rectangle.Top;
            int right = Rectangle.Right;
            int bottom = Rectangle.Bottom;
            switch (handleNumber)
            {
                case 1:
                    left = point.X;
                    top = point.Y;
                    break;
                case 2:
                    top = point.Y;
                    break;
                case 3:
                    right = point.X;
                    top = point.Y;
                    break;
                case 4:
                    right = point.X;
                    break;
                case 5:
                    right = point.X;
                    bottom = point.Y;
                    break;
                case 6:
                    bottom = point.Y;
                    break;
                case 7:
                    left = point.X;
                    bottom = point.Y;
                    break;
                case 8:
                    left = point.X;
                    break;
            }
            // Width and height come straight from the edges and may be negative. Nothing
            // normalizes them here.
            rectangle.X = left;
            rectangle.Y = top;
            rectangle.Width = right - left;
            rectangle.Height = bottom - top;

            if (!shiftPressed)
                return;

            // Corner handles square the box with MakeSquare and then recompute X and Y so the
            // corner opposite the dragged one stays put. Handle 1 keeps the bottom-right, 7 the
            // top-right and 3 the bottom-left. Handle 5 needs no shift because the top-left is
            // already the origin.
            switch (handleNumber)
            {
                case 1:
                    rectangle = DrawObject.MakeSquare(rectangle);
                    rectangle.X = right - rectangle.Width;
                    rectangle.Y = bottom - rectangle.Height;
                    break;

                case 5:
                    rectangle = DrawObject.MakeSquare(rectangle);
                    break;

                case 7:
                    rectangle = MakeSquare(rectangle);
                    rectangle.X = right - rectangle.Width;
                    rectangle.Y = top;
                    break;

                case 3:
                    rectangle = DrawObject.MakeSquare(rectangle);
                    rectangle.X = left;
                    rectangle.Y = bottom - rectangle.Height;
                    break;

                case 2:
                case 6:
                    // Top and bottom handles take the height's magnitude as the width, signed by
                    // SignMultiplier of the current width. For example, width 100 and height 40
                    // give a width of 40 times that multiplier.
                    rectangle.Width = DrawObject.SignMultiplier(rectangle.Width) * Math.Abs(rectangle.Height);
                    break;

                case 4:
                case 8:
                    // Left and right handles do the same the other way round: the height takes the
                    // width's magnitude.
                    rectangle.Height = DrawObject.SignMultiplier(rectangle.Height) * Math.Abs(rectangle.Width);
                    break;
            }
        }
        #endregion

        #region Cursor functions
        //光标函数
        public override Cursor GetHandleCursor(int handleNumber)
        {
            // Opposite corners share a diagonal cursor and opposite edges share a straight one. A
            // result of 0 or -1 from HitTest, or any other number, gets the cross.
            switch (handleNumber)
            {
                case 1:
                    return CursorEx.NWSE;
                case 2:
                    return CursorEx.NS;
                case 3:
                    return CursorEx.NESW;
                case 4:
                    return CursorEx.EW;
                case 5:
                    return CursorEx.NWSE;
                case 6:
                    return CursorEx.NS;
                case 7:
                    return CursorEx.NESW;
                case 8:
                    return CursorEx.EW;
                default:
                    return CursorEx.Cross;
            }
        }
        #endregion

        #region Move function
        /// <summary>
        /// Same edge updates as the Shift overload, but the shape is never squared.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            int left = Rectangle.Left;
            int top = Rectangle.Top;
            int right = Rectangle.Right;
            int bottom = Rectangle.Bottom;
            switch (handleNumber)
            {
                case 1:
                    left = point.X;
                    top = point.Y;
                    break;
                case 2:
                    top = point.Y;
                    break;
                case 3:
                    right = point.X;
                    top = point.Y;
                    break;
                case 4:
                    right = point.X;
                    break;
                case 5:
                    right = point.X;
                    bottom = point.Y;
                    break;
                case 6:
                    bottom = point.Y;
                    break;
                case 7:
                    left = point.X;
                    bottom = point.Y;
                    break;
                case 8:
                    left = point.X;
                    break;
            }
            SetRectangle(left, top, right - left, bottom - top);
        }
        #endregion

        #region IntersectsWith functions
        public override bool IntersectsWith(Rectangle rectangle)
        {
            // The parameter hides the field, so the property is used to reach this shape's own
            // rectangle.
            return Rectangle.IntersectsWith(rectangle);
        }
        #endregion

        #region Move function
        public override void Move(int deltaX, int deltaY)
        {
            // Shifts the origin only. Width and height, signs included, stay as they are.
            rectangle.X += deltaX;
            rectangle.Y += deltaY;
        }
        #endregion

        #region Dump functions
        //测试函数
        public override void Dump()
        {
            base.Dump();
        }
        #endregion

        #region Normalize function
        public override void Normalize()
        {
            // Makes width and height positive while keeping the covered area. Call it once a drag
            // has ended.
            rectangle = GetNormalizedRectangle(rectangle);
        }
        #endregion

        #region Helper functions
        /// <summary>
        /// Swaps coordinates so that x1,y1 is the top-left. For example, (50,40,10,10) gives
        /// 10,10,40,30.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            if (x2 < x1)
            {
                int tmp = x2;
                x2 = x1;
                x1 = tmp;
            }
            if (y2 < y1)
            {
                int tmp = y2;
                y2 = y1;
                y1 = tmp;
            }
            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            // Turns the size into a far corner first. So 50,40,-40,-30 becomes the corners 50,40
            // and 10,10, and then 10,10,40,30.
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }
        #endregion
    }
}
