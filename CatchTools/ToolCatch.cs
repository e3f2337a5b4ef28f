using System.Drawing;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 截图工具: draws the capture rectangle (DrawCatch). A click without a drag takes the window
    /// that was offered under the cursor (DrawArea.AutoRect). Once a capture exists, presses go to
    /// the pointer tool, which moves it and drags its handles.
    /// </summary>
    internal class ToolCatch : ToolObject
    {
        private DrawCatch drawCatch;
        /// <summary>
        /// The auto-selected window at the moment of the press.
        /// </summary>
        private Rectangle autoRect;

        public ToolCatch()
        {
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            if (drawArea.GetCatch() != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // The pointer stays the current tool, so the toolbar follows the capture.
                    StaticValue.current_ToolType = DrawToolType.Pointer;
                    drawArea.ActiveTool = DrawToolType.Pointer;
                    drawArea.tools[3].OnMouseDown(drawArea, e);
                }
                return;
            }
            autoRect = drawArea.AutoRect;
            drawCatch = new DrawCatch(e.X, e.Y, 1, 1);
            drawCatch.SetCatchRectangle();
            AddNewObject(drawArea, drawCatch);
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            OnCursor(drawArea, e);
            if (e.Button == MouseButtons.Left && drawCatch != null)
            {
                // Handle 5 is the bottom-right corner, so the press point stays fixed. Shift
                // squares the capture.
                drawCatch.MoveHandleTo(e.Location, 5, drawArea.IsAnyModifierPressed(KeyModifiers.Shift));
            }
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (drawCatch == null)
            {
                return;
            }
            DrawCatch now = drawCatch;
            drawCatch = null;
            drawArea.Capture = false;
            if (!now.Rectangle.IsLimt())
            {
                if (autoRect.Width > 0 && autoRect.Height > 0)
                {
                    // 点击选择窗口
                    now.Rectangle = autoRect;
                }
                else
                {
                    // Nothing offered: the press is forgotten and auto-select resumes.
                    drawArea.GraphicsList.RemoveAt(drawArea.GraphicsList.graphicsList.IndexOf(now));
                    StaticValue.Catch_Rectangle = new Rectangle();
                    drawArea.isAutoDraw = true;
                    drawArea.Refresh();
                    return;
                }
            }
            now.Normalize();
            // The capture is never part of a selection (Delete, properties) and lies under the
            // drawings, at the end of the list.
            now.Selected = false;
            drawArea.GraphicsList.MoveSelectionToBack(now);
            drawArea.SetMove();
            Finish(drawArea);
            drawArea.Refresh();
        }

        /// <summary>
        /// Edit mode goes on with the toolbar (DrawArea_MouseUp shows it while the current tool is
        /// the pointer); any other mode ends the overlay as Closing decides from its Status.
        /// </summary>
        protected virtual void Finish(DrawArea drawArea)
        {
            if (drawArea.IsEdit)
            {
                drawArea.ActiveTool = DrawToolType.Pointer;
                StaticValue.current_ToolType = DrawToolType.Pointer;
            }
            else
            {
                drawArea.Closing();
            }
        }
    }
}
