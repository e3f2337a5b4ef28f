/*
 * Handles the mouse for drawing arrows on a DrawArea. A press with the cross cursor creates a
 * DrawArrow and adds it, and a left-drag moves one of its handles. On release the arrow is either
 * discarded as too small or normalized and recorded as a CommandAdd in history. The drawArrow
 * field holds the arrow in progress between these calls and is cleared on release.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CatchTools
{
    /// <summary>
    /// 箭头画图工具，用来画箭头。
    /// </summary>
    internal class ToolArrow : ToolObject
    {
        private DrawArrow drawArrow;

        public ToolArrow()
        {
        }

        /// <summary>
        /// 响应鼠标按下事件。
        /// </summary>
        /// <param name="drawArea">当前画图区。</param>
        /// <param name="e">事件传递的参数。</param>
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // Without the cross cursor, a left press remembers the previous tool in
            // StaticValue.current_ToolType, switches ActiveTool to Pointer, and hands this same
            // press to tools[3].
            if (drawArea.Cursor != CursorEx.Cross)
            {
                if (e.Button == MouseButtons.Left)
                {
                    StaticValue.current_ToolType = drawArea.ActiveTool;
                    drawArea.ActiveTool = DrawToolType.Pointer;
                    drawArea.tools[3].OnMouseDown(drawArea, e);   //当前指向工具     
                }
            }
            else
            {
                // 添加当前的箭头到画图区中。
                drawArrow = new DrawArrow(e.X, e.Y, e.X + 1, e.Y + 1);
                AddNewObject(drawArea, drawArrow);
            }
        }


        /// <summary>
        /// 响应鼠标移动事件。
        /// </summary>
        /// <param name="drawArea">当前画图区。</param>
        /// <param name="e">事件传递的参数。</param>
        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            OnCursor(drawArea, e);

            if (e.Button == MouseButtons.Left)
            {
                //修复点击中心工具栏时误绘制
                if (drawArrow == null)
                {
                    // A left-drag with no arrow started by this tool changes the active tool to
                    // Text rather than drawing.
                    drawArea.ActiveTool = DrawToolType.Text;
                }
                else
                {
                    // 设置箭头为当前选中状态。
                    drawArrow.IsSelected = true;
                    using (new AutomaticCanvasRefresher(drawArea, drawArrow.GetBoundingBox))
                    {
                        // 正在改变当前箭头的尺寸。
                        drawArrow.MoveHandleTo(e.Location, 2, drawArea.IsAnyModifierPressed(KeyModifiers.Shift));
                    }
                }
            }
        }

        /// <summary>
        /// 响应鼠标放开事件。
        /// </summary>
        /// <param name="drawArea">当前画图区。</param>
        /// <param name="e">事件传递的参数。</param>
        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (drawArrow == null)  return;
            // The rectangle is stored in StaticValue.current_Rectangle even when the arrow is
            // rejected just after.
            StaticValue.current_Rectangle = drawArrow.Rectangle;
            if(!drawArrow.Rectangle.IsLimt())
            {
                // An arrow failing IsLimt is discarded by removing entry 0 of GraphicsList, and no
                // history command is added.
                drawArea.GraphicsList.RemoveAt(0);
                drawArrow = null;
                return;
            }
            using (new AutomaticCanvasRefresher(drawArea, drawArrow.GetBoundingBox))
            {
                drawArrow.Normalize();

                drawArea.AddCommandToHistory(new CommandAdd(drawArrow)); //增加一个加入对象的命令
            }
            // Clearing the field makes a later drag without a new press fall into the Text-switch
            // branch.
            drawArrow = null;
        }
    }
}
