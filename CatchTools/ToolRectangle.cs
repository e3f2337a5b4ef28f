using System;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 矩形工具. The tools of other rectangular objects (fill, highlight, blur, column, table) and
    /// the line tool use the same drag and only create another object in CreateObject.
    /// </summary>
    class ToolRectangle : ToolObject
    {
        private DrawObject drawRectangle;

        public ToolRectangle()
        {
        }

        /// <summary>
        /// The new object, 1 by 1 at the press point.
        /// </summary>
        protected virtual DrawObject CreateObject(DrawArea drawArea, MouseEventArgs e)
        {
            return new DrawRectangle(e.X, e.Y, 1, 1);
        }

        /// <summary>
        /// The handle the drag moves: 5, the bottom-right corner, so the press point stays fixed.
        /// Shift squares the bounds.
        /// </summary>
        protected virtual int DragHandle
        {
            get { return 5; }
        }

        //鼠标按下
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // Away from the crosshair, the press goes to the pointer.
            if (drawArea.Cursor != CursorEx.Cross)
            {
                PassToPointer(drawArea, e);
            }
            else
            {
                drawRectangle = CreateObject(drawArea, e);
                AddNewObject(drawArea, drawRectangle);
            }
        }

        //鼠标移动
        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            OnCursor(drawArea, e);
            if (e.Button == MouseButtons.Left && drawRectangle != null)
            {
                drawRectangle.IsSelected = true;
                using (new AutomaticCanvasRefresher(drawArea, drawRectangle.GetBoundingBox))
                {
                    drawRectangle.MoveHandleTo(e.Location, DragHandle, drawArea.IsAnyModifierPressed(KeyModifiers.Shift));
                }
            }
        }

        //鼠标抬起
        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (drawRectangle == null)
                return;
            DrawObject now = drawRectangle;
            drawRectangle = null;
            StaticValue.current_Rectangle = now.Rectangle;
            // Objects that show an image of the background (blur, highlight) render it from now
            // on instead of the preview.
            now.IsCache = true;
            if (!now.Rectangle.IsLimt())
            {
                //防止影响其他图形层类型
                drawArea.GraphicsList.RemoveAt(0);
            }
            else
            {
                using (new AutomaticCanvasRefresher(drawArea, now.GetBoundingBox))
                {
                    // Normalized before the command is recorded so history holds a positive size.
                    now.Normalize();
                    drawArea.AddCommandToHistory(new CommandAdd(now));
                }
            }
        }
    }
}
