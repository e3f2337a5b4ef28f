using System.Drawing;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 竖线: a vertical ruling of the table tool (start on top after Normalize); shown, hit and
    /// painted like DrawLineX.
    /// </summary>
    internal class DrawLineY : DrawLinebase
    {
        public Point startPoint;
        public Point endPoint;

        public DrawLineY()
            : this(0, 0, 0, 1)
        {
        }

        public DrawLineY(int x1, int y1, int x2, int y2)
        {
            startPoint = new Point(x1, y1);
            endPoint = new Point(x2, y2);
            Initialize();
        }

        public override DrawObject Clone()
        {
            DrawLineY obj = new DrawLineY();
            obj.startPoint = startPoint;
            obj.endPoint = endPoint;
            FillDrawObjectFields(obj);
            return obj;
        }

        public override DrawToolType NoteType
        {
            get { return DrawToolType.LineY; }
        }

        public override Rectangle Rectangle
        {
            get { return DrawRectangle.GetNormalizedRectangle(startPoint, endPoint); }
            set { }
        }

        public override void Draw(Graphics g)
        {
            DrawLineX.DrawRuling(g, startPoint, endPoint);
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
            return CursorEx.NS;
        }

        /// <summary>
        /// An end moves along the line only, so the ruling stays vertical.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            if (handleNumber == 1)
                startPoint.Y = point.Y;
            else
                endPoint.Y = point.Y;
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
            if (endPoint.Y < startPoint.Y)
            {
                Point temp = startPoint;
                startPoint = endPoint;
                endPoint = temp;
            }
        }
    }
}
