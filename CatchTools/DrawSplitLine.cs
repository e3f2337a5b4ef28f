using System.Drawing;
using System.Drawing.Drawing2D;

namespace CatchTools
{
    /// <summary>
    /// The temporary cut line of ToolSplitLineX/ToolSplitLineY (DrawSplitLineX, DrawSplitLineY),
    /// shown dashed while it is dragged and removed on release.
    /// </summary>
    internal abstract class DrawSplitLine : DrawAxisLine
    {
        protected DrawSplitLine(int x1, int y1, int x2, int y2, bool horizontal)
            : base(x1, y1, x2, y2, horizontal)
        {
        }

        public override void Draw(Graphics g)
        {
            using (Pen pen = new Pen(Color.Red, PrimaryScreen.DPIValue(1)))
            {
                pen.DashStyle = DashStyle.Dash;
                g.DrawLine(pen, startPoint, endPoint);
            }
        }

        /// <summary>
        /// A cut line is never picked by the pointer.
        /// </summary>
        public override int HitTest(Point point)
        {
            return -1;
        }

        /// <summary>
        /// Handle 2 drags the end point; the line stays horizontal or vertical.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            if (handleNumber == 1)
                startPoint = OnAxis(point, endPoint);
            else
                endPoint = OnAxis(point, startPoint);
        }
    }
}
