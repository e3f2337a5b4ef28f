/*
 * Handles the mouse for placing mosaic regions with the same press, drag and release flow as the
 * arrow tool. The press gives the new DrawMosaic the canvas background to crop from. Release sets
 * IsCache, so the region switches from the translucent preview to real pixelation.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CatchTools
{
    /// <summary>
    /// 马赛克画图工具，用来画马赛克区域。
    /// </summary>
    internal class ToolMosaic : ToolObject
    {
        private DrawMosaic drawMosaic;

        public ToolMosaic()
        {
        }

        /// <summary>
        /// 响应鼠标按下事件。
        /// </summary>
        /// <param name="drawArea">当前画图区。</param>
        /// <param name="e">事件传递的参数。</param>
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // Away from the cross cursor, a left press stores the current tool, switches
            // ActiveTool to Pointer and forwards the press to tools[3].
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
                // 添加当前的矩形到画图区中。
                drawMosaic = new DrawMosaic(e.X, e.Y, 1, 1);
                // DrawMosaic.Draw crops from this image, so it is set before the object is added
                // and drawn.
                drawMosaic.BackgroundImageEx = drawArea.BackgroundImageEx;
                AddNewObject(drawArea, drawMosaic);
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
                if (drawMosaic == null)
                {
                    // Dragging with no mosaic in progress switches to the Text tool instead of
                    // drawing.
                    drawArea.ActiveTool = DrawToolType.Text;
                }
                else
                {
                    // 设置矩形为当前选中状态。
                    drawMosaic.IsSelected = true;
                    using (new AutomaticCanvasRefresher(drawArea, drawMosaic.GetBoundingBox))
                    {
                        // 正在改变当前矩形的尺寸。
                        drawMosaic.MoveHandleTo(e.Location, 5, drawArea.IsAnyModifierPressed(KeyModifiers.Shift));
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
            if (drawMosaic == null) return;
            StaticValue.current_Rectangle = drawMosaic.Rectangle;
            
            // IsCache is set before the size check, so the next Draw of an accepted region crops
            // and pixelates the background and caches the result.
            drawMosaic.IsCache = true; 

            if (!drawMosaic.Rectangle.IsLimt())
            {
                // Regions that are too small are dropped from index 0 of GraphicsList without a
                // history entry.
                drawArea.GraphicsList.RemoveAt(0);
                drawMosaic = null;
                return;
            }

            using (new AutomaticCanvasRefresher(drawArea, drawMosaic.GetBoundingBox))
            {
                drawMosaic.Normalize();

                drawArea.AddCommandToHistory(new CommandAdd(drawMosaic)); //增加一个加入对象的命令
            }
            // Cleared so the next press starts a new region.
            drawMosaic = null;
        }
    }
}
