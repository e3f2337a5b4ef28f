using System.Drawing;

namespace CatchTools
{
    /// <summary>
    /// Base of the table tool's straight lines (the rulings DrawLineX/DrawLineY and the cut lines
    /// DrawSplitLineX/DrawSplitLineY): two end points on one axis. The X classes are horizontal,
    /// the Y classes vertical; that is all that tells them apart.
    /// </summary>
    internal abstract class DrawAxisLine : DrawLinebase
    {
        public Point startPoint;
        public Point endPoint;

        /// <summary>
        /// True for a horizontal line (X), false for a vertical one (Y).
        /// </summary>
        protected readonly bool horizontal;

        protected DrawAxisLine(int x1, int y1, int x2, int y2, bool horizontal)
        {
            startPoint = new Point(x1, y1);
            endPoint = new Point(x2, y2);
            this.horizontal = horizontal;
            Initialize();
        }

        /// <summary>
        /// Gives obj, a new line of the same class, this line's ends and fields.
        /// </summary>
        protected DrawObject CloneInto(DrawAxisLine obj)
        {
            obj.startPoint = startPoint;
            obj.endPoint = endPoint;
            FillDrawObjectFields(obj);
            return obj;
        }

        /// <summary>
        /// The point moved onto the line through across: point's X with across's Y for a
        /// horizontal line, across's X with point's Y for a vertical one.
        /// </summary>
        protected Point OnAxis(Point point, Point across)
        {
            return horizontal ? new Point(point.X, across.Y) : new Point(across.X, point.Y);
        }

        public override Rectangle Rectangle
        {
            get { return DrawRectangle.GetNormalizedRectangle(startPoint, endPoint); }
            set { }
        }

        public override Rectangle GetBoundingBox()
        {
            Rectangle rect = Rectangle;
            rect.Inflate(PrimaryScreen.DPIValue(10), PrimaryScreen.DPIValue(10));
            return rect;
        }
    }
}
