using System.Drawing;
using System.Drawing.Drawing2D;

namespace CatchTools
{
    /// <summary>
    /// 打断横线: the temporary horizontal cut line of ToolSplitLineX, shown dashed while it is
    /// dragged and removed on release.
    /// </summary>
    internal class DrawSplitLineX : DrawLinebase
    {
        public Point startPoint;
        public Point endPoint;

        public DrawSplitLineX()
            : this(0, 0, 1, 0)
        {
        }

        public DrawSplitLineX(int x1, int y1, int x2, int y2)
        {
            startPoint = new Point(x1, y1);
            endPoint = new Point(x2, y2);
            Initialize();
        }

        public override DrawObject Clone()
        {
            DrawSplitLineX obj = new DrawSplitLineX();
            obj.startPoint = startPoint;
            obj.endPoint = endPoint;
            FillDrawObjectFields(obj);
            return obj;
        }

        public override DrawToolType NoteType
        {
            get { return DrawToolType.SplitLineX; }
        }

        public override Rectangle Rectangle
        {
            get { return DrawRectangle.GetNormalizedRectangle(startPoint, endPoint); }
            set { }
        }

        public override void Draw(Graphics g)
        {
            using (Pen pen = new Pen(Color.Red, PrimaryScreen.DPIValue(1)))
            {
                pen.DashStyle = DashStyle.Dash;
                g.DrawLine(pen, startPoint, endPoint);
            }
        }

        public override Rectangle GetBoundingBox()
        {
            Rectangle rect = Rectangle;
            rect.Inflate(PrimaryScreen.DPIValue(10), PrimaryScreen.DPIValue(10));
            return rect;
        }

        /// <summary>
        /// A cut line is never picked by the pointer.
        /// </summary>
        public override int HitTest(Point point)
        {
            return -1;
        }

        /// <summary>
        /// Handle 2 drags the end point; the line stays horizontal.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            if (handleNumber == 1)
                startPoint = new Point(point.X, endPoint.Y);
            else
                endPoint = new Point(point.X, startPoint.Y);
        }
    }
}
