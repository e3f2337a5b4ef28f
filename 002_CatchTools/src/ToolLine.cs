using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 直线工具，用来画直线。
    /// </summary>
    internal class ToolLine : ToolObject
    {
        private DrawLine drawLine;

        public ToolLine()
        {
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // With any cursor other than Cross, a left press is handed to tools[3] after the
            // active tool is stored in StaticValue.current_ToolType.
            if (drawArea.Cursor != CursorEx.Cross)
            {
                if (e.Button == MouseButtons.Left)
                {
                    StaticValue.current_ToolType = drawArea.ActiveTool;
                    drawArea.ActiveTool = DrawToolType.Pointer;
                    drawArea.tools[3].OnMouseDown(drawArea, e);
                }
            }
            else
            {
                drawLine = new DrawLine(e.X, e.Y, e.X + 1, e.Y + 1);
                AddNewObject(drawArea, drawLine);
            }
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            OnCursor(drawArea, e);
            if (e.Button == MouseButtons.Left && drawLine != null)
            {
                drawLine.IsSelected = true;
                using (new AutomaticCanvasRefresher(drawArea, drawLine.GetBoundingBox))
                {
                    // Handle 2 is the end point; Shift snaps it to 45-degree steps.
                    drawLine.MoveHandleTo(e.Location, 2, drawArea.IsAnyModifierPressed(KeyModifiers.Shift));
                }
            }
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (drawLine == null) return;
            DrawLine now = drawLine;
            drawLine = null;
            StaticValue.current_Rectangle = now.Rectangle;
            // A line shorter than 6 pixels is a click: it is removed and gets no history entry.
            if (!now.Rectangle.IsLimt())
            {
                drawArea.GraphicsList.RemoveAt(0);
                return;
            }
            using (new AutomaticCanvasRefresher(drawArea, now.GetBoundingBox))
            {
                now.Normalize();
                drawArea.AddCommandToHistory(new CommandAdd(now)); //增加一个加入对象的命令
            }
        }
    }
}
