using System;
using System.Drawing;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 添加横线: drags a new horizontal table ruling from the press point.
    /// </summary>
    class ToolLineX : ToolObject
    {
        private DrawObject drawLine;

        public ToolLineX()
        {
        }

        /// <summary>
        /// The new ruling, one pixel long.
        /// </summary>
        protected virtual DrawObject CreateLine(MouseEventArgs e)
        {
            return new DrawLineX(e.X, e.Y, e.X + 1, e.Y);
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            if (drawArea.Cursor == CursorEx.Cross)
            {
                drawLine = CreateLine(e);
                AddNewObject(drawArea, drawLine);
            }
            else
            {
                PassToPointer(drawArea, e);
            }
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            OnCursor(drawArea, e);
            if (e.Button == MouseButtons.Left && drawLine != null)
            {
                using (new AutomaticCanvasRefresher(drawArea, new Func<Rectangle>(drawLine.GetBoundingBox)))
                {
                    // Handle 2 drags the end point along the ruling.
                    drawLine.MoveHandleTo(e.Location, 2);
                }
            }
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (drawLine == null)
            {
                return;
            }
            DrawObject now = drawLine;
            drawLine = null;
            // A ruling shorter than 6 pixels is a click: removed, no history entry.
            if (!now.Rectangle.IsLimt())
            {
                drawArea.GraphicsList.RemoveAt(0);
                drawArea.Refresh();
                return;
            }
            now.Normalize();
            drawArea.AddCommandToHistory(new CommandAdd(now));
            drawArea.Refresh();
        }
    }
}
