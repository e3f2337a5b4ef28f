using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 直线工具，用来画直线: the rectangle tool's drag, by the line's end point. A line shorter
    /// than 6 pixels is a click: it is removed and gets no history entry.
    /// </summary>
    internal class ToolLine : ToolRectangle
    {
        public ToolLine()
        {
        }

        protected override DrawObject CreateObject(DrawArea drawArea, MouseEventArgs e)
        {
            return new DrawLine(e.X, e.Y, e.X + 1, e.Y + 1);
        }

        /// <summary>
        /// Handle 2 is the end point; Shift snaps it to 45-degree steps.
        /// </summary>
        protected override int DragHandle
        {
            get { return 2; }
        }
    }
}
