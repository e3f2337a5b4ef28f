using System;
using System.Drawing;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 画笔工具: a freehand curve through the points the mouse passes.
    /// </summary>
    internal class ToolPolygon : ToolObject
    {
        /// <summary>
        /// A new point is taken only this far (squared, in pixels) from the last one, which keeps
        /// the curve smooth.
        /// </summary>
        private const int minDistance = 4 * 4;

        private DrawPolygon drawPolygon;
        private Point lastPoint;

        public ToolPolygon()
        {
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            if (drawArea.Cursor != CursorEx.Cross)
            {
                PassToPointer(drawArea, e);
            }
            else
            {
                drawPolygon = new DrawPolygon(e.X, e.Y, e.X + 1, e.Y + 1);
                lastPoint = e.Location;
                AddNewObject(drawArea, drawPolygon);
            }
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            OnCursor(drawArea, e);
            if (e.Button != MouseButtons.Left || drawPolygon == null)
            {
                return;
            }
            Point point = e.Location;
            int dx = point.X - lastPoint.X;
            int dy = point.Y - lastPoint.Y;
            if (dx * dx + dy * dy < minDistance)
            {
                return;
            }
            lastPoint = point;
            using (new AutomaticCanvasRefresher(drawArea, drawPolygon.GetBoundingBox))
            {
                drawPolygon.AddPoint(point);
            }
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (drawPolygon == null) return;
            DrawPolygon now = drawPolygon;
            drawPolygon = null;
            // A click without a stroke is removed and gets no history entry.
            if (now.pointArray.Count < 3)
            {
                drawArea.GraphicsList.RemoveAt(0);
                drawArea.Refresh();
                return;
            }
            StaticValue.current_Rectangle = now.GetBoundingBox();
            drawArea.AddCommandToHistory(new CommandAdd(now));
            drawArea.Refresh();
        }
    }
}
