using System.Drawing;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// A ruling of the table tool (DrawLineX, DrawLineY; start on the left or on top after
    /// Normalize). It is shown and hit only in table mode (StaticValue.drawArea.DrawTable), and
    /// painted black into the result image (StaticValue.Isblack) so that the table recognition
    /// sees clean rulings.
    /// </summary>
    internal abstract class DrawRuling : DrawAxisLine
    {
        protected DrawRuling(int x1, int y1, int x2, int y2, bool horizontal)
            : base(x1, y1, x2, y2, horizontal)
        {
        }

        /// <summary>
        /// Black and 1 px wide in the result image, else a visible colour in table mode only.
        /// </summary>
        public override void Draw(Graphics g)
        {
            if (StaticValue.Isblack)
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                g.DrawLine(Pens.Black, startPoint, endPoint);
                return;
            }
            if (!StaticValue.drawArea.DrawTable.Selected)
            {
                return;
            }
            using (Pen pen = new Pen(Color.FromArgb(132, 112, 255), PrimaryScreen.DPIValue(2)))
            {
                g.DrawLine(pen, startPoint, endPoint);
            }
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
            return horizontal ? CursorEx.EW : CursorEx.NS;
        }

        /// <summary>
        /// An end moves along the line only, so the ruling stays horizontal or vertical.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            if (handleNumber == 1)
                startPoint = OnAxis(point, startPoint);
            else
                endPoint = OnAxis(point, endPoint);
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
            if (horizontal ? endPoint.X < startPoint.X : endPoint.Y < startPoint.Y)
            {
                Point temp = startPoint;
                startPoint = endPoint;
                endPoint = temp;
            }
        }
    }
}
