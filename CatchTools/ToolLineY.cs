using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 添加竖线: drags a new vertical table ruling from the press point.
    /// </summary>
    class ToolLineY : ToolLineX
    {
        public ToolLineY()
        {
        }

        protected override DrawObject CreateLine(MouseEventArgs e)
        {
            return new DrawLineY(e.X, e.Y, e.X, e.Y + 1);
        }
    }
}
