using System.Drawing;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 横线: a horizontal ruling of the table tool (start on the left after Normalize). It is
    /// shown and hit only in table mode (StaticValue.drawArea.DrawTable), and painted black into
    /// the result image (StaticValue.Isblack) so that the table recognition sees clean rulings.
    /// </summary>
    internal class DrawLineX : DrawLinebase
    {
        public Point startPoint;
        public Point endPoint;

        public DrawLineX()
            : this(0, 0, 1, 0)
        {
        }

        public DrawLineX(int x1, int y1, int x2, int y2)
        {
            startPoint = new Point(x1, y1);
            endPoint = new Point(x2, y2);
            Initialize();
        }

        public override DrawObject Clone()
        {
            DrawLineX obj = new DrawLineX();
            obj.startPoint = startPoint;
            obj.endPoint = endPoint;
            FillDrawObjectFields(obj);
            return obj;
        }

        public override DrawToolType NoteType
        {
            get { return DrawToolType.LineX; }
        }

        public override Rectangle Rectangle
        {
            get { return DrawRectangle.GetNormalizedRectangle(startPoint, endPoint); }
            set { }
        }

        public override void Draw(Graphics g)
        {
            DrawRuling(g, startPoint, endPoint);
        }

        /// <summary>
        /// Shared by both rulings: black and 1 px wide in the result image, else a visible colour
        /// in table mode only.
        /// </summary>
        internal static void DrawRuling(Graphics g, Point start, Point end)
        {
            if (StaticValue.Isblack)
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                g.DrawLine(Pens.Black, start, end);
                return;
            }
            if (!StaticValue.drawArea.DrawTable.Selected)
            {
                return;
            }
            using (Pen pen = new Pen(Color.FromArgb(132, 112, 255), PrimaryScreen.DPIValue(2)))
            {
                g.DrawLine(pen, start, end);
            }
        }

        public override Rectangle GetBoundingBox()
        {
            Rectangle rect = Rectangle;
            rect.Inflate(PrimaryScreen.DPIValue(10), PrimaryScreen.DPIValue(10));
            return rect;
        }

        public override int HandleCount
        {
            get { return 2; }
        }

        public override Point GetHandle(int handleNumber)
        {
            return handleNumber == 1 ? startPoint : endPoint;
        }

        public override int HitTest(Point point)
        {
            if (!StaticValue.drawArea.DrawTable.Selected)
            {
                return -1;
            }
            return base.HitTest(point);
        }

        public override bool PointInObject(Point point)
        {
            return NearSegment(point, startPoint, endPoint, 5);
        }

        public override Cursor GetHandleCursor(int handleNumber)
        {
            return CursorEx.EW;
        }

        /// <summary>
        /// An end moves along the line only, so the ruling stays horizontal.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            if (handleNumber == 1)
                startPoint.X = point.X;
            else
                endPoint.X = point.X;
        }

        public override void MoveHandleTo(Point point, int handleNumber, bool shiftPressed)
        {
            MoveHandleTo(point, handleNumber);
        }

        public override void Move(int deltaX, int deltaY)
        {
            startPoint.Offset(deltaX, deltaY);
            endPoint.Offset(deltaX, deltaY);
        }

        public override void Normalize()
        {
            if (endPoint.X < startPoint.X)
            {
                Point temp = startPoint;
                startPoint = endPoint;
                endPoint = temp;
            }
        }
    }
}
