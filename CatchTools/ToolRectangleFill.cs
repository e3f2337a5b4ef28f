using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 矩形填充工具: drags a rectangle filled with the current colour.
    /// </summary>
    class ToolRectangleFill : ToolRectangle
    {
        public ToolRectangleFill()
        {
        }

        protected override DrawObject CreateObject(DrawArea drawArea, MouseEventArgs e)
        {
            return new DrawRectangleFill(e.X, e.Y, 1, 1);
        }
    }
}
