using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 表格工具: drags the table outline whose rulings the table tools edit (DrawArea.getTableRect).
    /// </summary>
    class ToolTable : ToolRectangle
    {
        public ToolTable()
        {
        }

        protected override DrawObject CreateObject(DrawArea drawArea, MouseEventArgs e)
        {
            return new DrawTable(e.X, e.Y, 1, 1);
        }
    }
}
