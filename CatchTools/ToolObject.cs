using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// Base of the tools that add objects: the shared add step and the cursor that tells whether
    /// a press draws (Cross) or is handed to the pointer tool (any other cursor).
    /// </summary>
    internal abstract class ToolObject : Tool
    {
        /// <summary>
        /// 添加当前的对象到画图区中。
        /// </summary>
        /// <param name="drawArea">当前画图区。</param>
        /// <param name="o">当前的对象。</param>
        protected void AddNewObject(DrawArea drawArea, DrawObject o)
        {
            // A text still being typed is finished first.
            (drawArea.tools[(int)DrawToolType.Text] as ToolText)?.EndEdit();
            // 把所有对象都设置为非选中，采用新的对象添加到画图区。
            drawArea.GraphicsList.UnselectAll();
            // Setting Capture keeps mouse events coming to drawArea while the drag goes past its
            // edge.
            drawArea.GraphicsList.Add(o);

            // 绘画这个对象。
            drawArea.Capture = true;
            o.Selected = true;
            drawArea.Refresh();
        }

        /// <summary>
        /// Hands a left press to the pointer tool (tools[3]), which moves or resizes what is under
        /// it; the active tool is kept in StaticValue.current_ToolType.
        /// </summary>
        protected static void PassToPointer(DrawArea drawArea, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                StaticValue.current_ToolType = drawArea.ActiveTool;
                drawArea.ActiveTool = DrawToolType.Pointer;
                drawArea.tools[3].OnMouseDown(drawArea, e);
            }
        }

        /// <summary>
        /// Sets the cursor for the point under the mouse: a handle cursor over a handle of a
        /// selected drawing, Move over a drawing, then the capture's own handles; Cross inside the
        /// capture (or anywhere when there is no capture, as in the GIF editor or multi mode), the
        /// arrow outside it. The cursor is left alone while a button is held.
        /// </summary>
        public void OnCursor(DrawArea drawArea, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.None)
            {
                return;
            }
            drawArea.Cursor = GetCursor(drawArea, e.Location);
        }

        public static Cursor GetCursor(DrawArea drawArea, System.Drawing.Point point)
        {
            // Index 0 is the newest object, so the one drawn on top answers first.
            for (int i = 0; i < drawArea.GraphicsList.Count; i++)
            {
                DrawObject o = drawArea.GraphicsList[i];
                if (o is DrawCatch)
                {
                    continue;
                }
                int handle = o.HitTest(point);
                if (handle > 0)
                {
                    return o.GetHandleCursor(handle);
                }
                if (handle == 0)
                {
                    return CursorEx.Move;
                }
            }
            DrawObject drawCatch = drawArea.GetCatch();
            if (drawCatch == null)
            {
                return CursorEx.Cross;
            }
            int catchHandle = drawCatch.HitTest(point);
            if (catchHandle > 0)
            {
                return drawCatch.GetHandleCursor(catchHandle);
            }
            if (catchHandle == 0)
            {
                return CursorEx.Move;
            }
            if (drawCatch.Rectangle.GetNormalizedRectangle().Contains(point))
            {
                return CursorEx.Cross;
            }
            return CursorEx.Arrow;
        }
    }
}
