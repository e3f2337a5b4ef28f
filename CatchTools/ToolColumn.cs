using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 竖排编辑工具: drags one text column of the vertical-text recognition.
    /// </summary>
    class ToolColumn : ToolRectangle
    {
        public ToolColumn()
        {
        }

        protected override DrawObject CreateObject(DrawArea drawArea, MouseEventArgs e)
        {
            return new DrawColumn(e.X, e.Y, 1, 1);
        }
    }
}
