using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 高斯模糊工具: drags a blurred area; the blur is computed from the frozen background.
    /// </summary>
    class ToolGaus : ToolRectangle
    {
        public ToolGaus()
        {
        }

        protected override DrawObject CreateObject(DrawArea drawArea, MouseEventArgs e)
        {
            DrawGaus drawGaus = new DrawGaus(e.X, e.Y, 1, 1);
            // The blur is taken from this background.
            drawGaus.BackgroundImageEx = drawArea.BackgroundImageEx;
            return drawGaus;
        }
    }
}
