using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 多区域截图工具: every drag adds a numbered region (at most 99). The regions are moved and
    /// resized with the pointer; after each new one the multi toolbar (save, recognise, close) is
    /// shown below it.
    /// </summary>
    internal class ToolMultiCatch : ToolObject
    {
        private DrawMultiCatch drawMultiCatch;

        public ToolMultiCatch()
        {
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            if (drawArea.Cursor != CursorEx.Cross)
            {
                PassToPointer(drawArea, e);
                return;
            }
            if (drawArea.GraphicsList.Count >= 99)
            {
                return;
            }
            drawArea.HideMultiTool();
            drawMultiCatch = new DrawMultiCatch(e.X, e.Y, 1, 1);
            // Marks are numbered 1, 2, 3 … in the order they are drawn.
            drawMultiCatch.Text = (drawArea.GraphicsList.Count + 1).ToString();
            AddNewObject(drawArea, drawMultiCatch);
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            OnCursor(drawArea, e);
            if (e.Button == MouseButtons.Left && drawMultiCatch != null)
            {
                drawMultiCatch.MoveHandleTo(e.Location, 5, drawArea.IsAnyModifierPressed(KeyModifiers.Shift));
                drawArea.Invalidate();
            }
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (drawMultiCatch == null) return;
            DrawMultiCatch now = drawMultiCatch;
            drawMultiCatch = null;
            drawArea.Capture = false;
            if (!now.Rectangle.IsLimt())
            {
                drawArea.GraphicsList.RemoveAt(0);
                drawArea.Refresh();
                return;
            }
            now.Normalize();
            StaticValue.current_Rectangle = now.Rectangle;
            drawArea.AddCommandToHistory(new CommandAdd(now));
            drawArea.ShowMultiTool(now);
            drawArea.Refresh();
        }
    }
}
