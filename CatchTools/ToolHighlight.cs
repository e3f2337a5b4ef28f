using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 高亮工具: drags a highlighter area over the background.
    /// </summary>
    class ToolHighlight : ToolRectangle
    {
        public ToolHighlight()
        {
        }

        protected override DrawObject CreateObject(DrawArea drawArea, MouseEventArgs e)
        {
            DrawHighlight drawHighlight = new DrawHighlight(e.X, e.Y, 1, 1);
            drawHighlight.BackgroundImageEx = drawArea.BackgroundImageEx;
            return drawHighlight;
        }
    }
}
