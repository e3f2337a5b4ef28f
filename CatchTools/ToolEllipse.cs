/*
 * Draws an ellipse by dragging. Mouse down on the cross cursor adds a 1 by 1 shape, and each mouse
 * move drags its bottom-right handle. Mouse up either drops a shape that fails IsLimt, or
 * normalizes the shape and records it as a CommandAdd. Over any other cursor, a left press hands
 * control to another tool instead.
 */
using System;
using System.Windows.Forms;

namespace CatchTools
{
    class ToolEllipse : ToolRectangle
    {
        /// <summary>
        /// Set only between a creating mouse down and the next mouse up. Null means no ellipse is
        /// being drawn.
        /// </summary>
        private DrawObject drawEllipse;

        //椭圆工具
        public ToolEllipse()
        {
        }

        //鼠标按下
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            if (drawArea.Cursor != CursorEx.Cross)
            {
                if (e.Button == MouseButtons.Left)
                {
                    StaticValue.current_ToolType = drawArea.ActiveTool;
                    //设置为选择框态
                    drawArea.ActiveTool = DrawToolType.Pointer;
                    // ActiveTool is switched first so that later events go to the pointer tool.
                    // This same press is then forwarded to tools[3] so a drag starts at once.
                    drawArea.tools[3].OnMouseDown(drawArea, e);
                }
            }
            else
            {
                drawEllipse = new DrawEllipse(e.X, e.Y, 1, 1);
                AddNewObject(drawArea, drawEllipse);
            }
        }

        //鼠标移动
        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            OnCursor(drawArea, e);
            if (e.Button == MouseButtons.Left)
            {
                //双击崩溃
                if (drawEllipse == null)
                {
                    drawArea.ActiveTool = DrawToolType.Text;
                }
                else
                {
                    drawEllipse.IsSelected = true;
                    using (new AutomaticCanvasRefresher(drawArea, () => drawEllipse.GetBoundingBox()))
                    {
                        // Handle 5 is the bottom-right corner, so the press point stays the
                        // top-left, and Shift squares the box. The refresher is given the bounding
                        // box, which includes the handle margin because IsSelected was set just
                        // above.
                        drawEllipse.MoveHandleTo(e.Location, 5,
                                                        drawArea.IsAnyModifierPressed(KeyModifiers.Shift));
                    }
                }
            }
        }

        //鼠标抬起
        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (drawEllipse == null)
                return;
            StaticValue.current_Rectangle = drawEllipse.Rectangle;
            // A rejected shape is taken off the front of the list, which is where GraphicsList.Add
            // puts new shapes.
            if (!drawEllipse.Rectangle.IsLimt())
            {
                //防止影响其他图形层类型
                drawArea.GraphicsList.RemoveAt(0);
            }
            else
            {
                using (new AutomaticCanvasRefresher(drawArea,
                                                    () => drawEllipse.GetBoundingBox()))
                {
                    // Normalized before the CommandAdd is built, so the recorded shape has a
                    // positive size.
                    drawEllipse.Normalize();
                    drawArea.AddCommandToHistory(new CommandAdd(drawEllipse));
                }
            }
            drawEllipse = null;
        }
    }
}
